-- Справочные данные, нужные программе; применяются, когда файл базы новый.
INSERT INTO Region (Id, Code, Name) VALUES (1, 77, 'г. Москва');
INSERT INTO Inspectorate (Id, Region_Id, Code, Name, LongPrintName, INN, KPP, OGRN, IsMain)
VALUES (1, 1, 1, 'Инспекция Гостехнадзора', 'Государственная инспекция гостехнадзора г. Москвы', '7701000001', '770101001', '1027700000001', 1);
INSERT INTO Inspector (Id, Inspectorate_Id, Name) VALUES (1, 1, 'Иванов И. И.');
INSERT INTO RegionOption (Id, Name, ValueData) VALUES (221, 'Версия ГИС ГМП', '2.0');
INSERT INTO UserRight (Inspector_Id, Entity, Code)
SELECT 1, e.Name, c.Code FROM
    (SELECT 'GISGMPCharge' AS Name UNION SELECT 'GISGMPPayment' UNION SELECT 'GISGMPRefund' UNION SELECT 'GISGMPQuittance'
     UNION SELECT 'GISGMPServiceCatalog') e,
    (SELECT 'IN' AS Code UNION SELECT 'UP' UNION SELECT 'DL' UNION SELECT 'SL') c;
INSERT INTO RegionOption (Id, Name, ValueData) VALUES (70, 'Асинхронные ответы СМЭВ', '0');
INSERT INTO RegionOption (Id, Name, ValueData) VALUES (80, 'Период запроса платежей, мин.', '60');
INSERT INTO IdentityDocumentType (Id, Name, Code, Mask) VALUES
    (1, 'Паспорт гражданина РФ', 21, '\d{4} \d{6}'),
    (2, 'Свидетельство о рождении', 3, '[IVXLC]{1,4}-[А-Я]{2} \d{6}'),
    (3, 'Паспорт иностранного гражданина', 10, '.{1,25}'),
    (4, 'Вид на жительство', 12, '\d{2} \d{7}'),
    (5, 'Военный билет', 7, '[А-Я]{2} \d{7}'),
    (6, 'Водительское удостоверение', 28, '\d{2} \d{2} \d{6}');
INSERT INTO KBK (Code, Note) VALUES ('18610807000000000110', 'Госпошлина за регистрацию'), ('18611601000000000140', 'Штрафы');
INSERT INTO OKATO (Inspectorate_Id, Code, Note, IsDefault) VALUES (1, '45000000', 'г. Москва', 1), (1, '45380000', 'Центральный АО', 0);
INSERT INTO Option (Inspectorate_Id, Option_Id, ValueData) VALUES
    (1, 8, '40101810045250010041'), (1, 4, '044525000'), (1, 30, 'ГУ Банка России по ЦФО'),
    (1, 13, '7701000001'), (1, 3, '770101001'), (1, 63, 'Инспекция Гостехнадзора');
INSERT INTO RegionOption (Id, Name, ValueData) VALUES (206, 'Наименование получателя из параметров инспекции', '0');
INSERT INTO Bic (Code, Name) VALUES
    ('044525000', 'ГУ Банка России по ЦФО'),
    ('044525225', 'ПАО Сбербанк'),
    ('044525187', 'Банк ВТБ (ПАО)'),
    ('044525593', 'АО "Альфа-Банк"'),
    ('044525974', 'АО "Тинькофф Банк"');
INSERT INTO PaymentGroup (Id, Name) VALUES (1, 'Штраф'), (2, 'Плата за услуги'), (3, 'Госпошлина');
UPDATE KBK SET PaymentGroup_Id = 3 WHERE Code = '18610807000000000110';
UPDATE KBK SET PaymentGroup_Id = 1 WHERE Code = '18611601000000000140';
INSERT INTO PaidActionType (Name, NameQR, KBK, PaymentGroup_Id) VALUES
    ('Регистрация машины', 'Госпошлина за регистрацию машины', '18610807000000000110', 3),
    ('Административный штраф', 'Административный штраф', '18611601000000000140', 1);
INSERT INTO RegionOption (Id, Name, ValueData) VALUES
    (112, 'СНИЛС и ИНН в QR-коде квитанции', '0'),
    (212, 'Категории услуг в QR-коде квитанции', '0'),
    (225, 'Виды платежей вместо услуг на документах на оплату', '0');
-- Казначейский счёт получателя (17) для документов на оплату.
INSERT INTO Option (Inspectorate_Id, Option_Id, ValueData) VALUES (1, 17, '40102810545370000003');
UPDATE IdentityDocumentType SET EcisCode = Code WHERE Code <> 28;
