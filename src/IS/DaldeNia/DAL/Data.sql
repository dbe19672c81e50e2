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
-- Карточка начисления: счёт получателя (16), казначейство (61), каталог услуг (108), скидки (158), срок оплаты (244).
INSERT INTO Option (Inspectorate_Id, Option_Id, ValueData) VALUES (1, 16, '40101810045250010041');
INSERT INTO RegionOption (Id, Name, ValueData) VALUES
    (61, 'Наименование органа федерального казначейства', 'УФК по г. Москве'),
    (108, 'Начисления ГИС ГМП по каталогу услуг', '0'),
    (158, 'Скидки при оплате через портал госуслуг', '0'),
    (244, 'Срок оплаты начисления ГИС ГМП, дней', '5');
INSERT INTO Country (Id, Name, CountryCode) VALUES (1, 'Россия', 643), (2, 'Беларусь', 112), (3, 'Казахстан', 398);
INSERT INTO OperationType (Id, Name) VALUES
    (8, 'Регистрация машины'),
    (2, 'Выдача паспорта самоходной машины'),
    (3, 'Технический осмотр'),
    (4, 'Административный штраф'),
    (9, 'Снятие машины с учета'),
    (10, 'Снятие машины с учета (списание)'),
    (17, 'Выдача удостоверения тракториста-машиниста'),
    (19, 'Замена удостоверения тракториста-машиниста');
INSERT INTO KBK (Code, Note, PaymentGroup_Id) VALUES ('18611301990000000130', 'Плата за оказание услуг', 2);
UPDATE PaidActionType SET OperationType_Id = 8 WHERE Name = 'Регистрация машины';
UPDATE PaidActionType SET OperationType_Id = 4 WHERE Name = 'Административный штраф';
INSERT INTO PaidActionType (Name, NameQR, KBK, PaymentGroup_Id, OperationType_Id) VALUES
    ('Выдача паспорта самоходной машины', 'Госпошлина за выдачу паспорта самоходной машины', '18610807000000000110', 3, 2),
    ('Технический осмотр', 'Плата за технический осмотр', '18611301990000000130', 2, 3);
-- Владельцы для пробы карточки начисления: граждане с паспортом РФ, предприниматель, гражданин только с
-- водительским удостоверением и две организации.
INSERT INTO Person (Id, Fullname, Inn, Address, ShortAddress, PersonGroup_Id, CountryCode) VALUES
    (1, 'Иванов Иван Иванович', NULL, 'г. Москва, ул. Тверская, д. 7, кв. 12', 'Москва, Тверская 7-12', 1, 643),
    (2, 'Смирнова Анна Сергеевна', NULL, 'г. Москва, ул. Арбат, д. 20, кв. 5', 'Москва, Арбат 20-5', 1, 643),
    (3, 'Кузнецов Алексей Викторович', '770112345678', 'г. Москва, ул. Лесная, д. 4, кв. 81', 'Москва, Лесная 4-81', 3, 643),
    (4, 'Соколов Дмитрий Андреевич', NULL, 'г. Москва, ул. Профсоюзная, д. 56, кв. 3', 'Москва, Профсоюзная 56-3', 1, 643),
    (5, 'ООО "Агротехника"', '7701234567', 'г. Москва, ул. Садовая, д. 3', 'Москва, Садовая 3', 2, 643),
    (6, 'АО "Стройтехмаш"', '5001234567', 'Московская обл., г. Химки, ул. Заводская, д. 1', 'Химки, Заводская 1', 2, 643);
INSERT INTO PhysicalPerson (Id, IdentityDocumentType_Id, IdentityDocumentNumber, DriverLicense, PhysicalPersonType_Id, Citizenship_Id) VALUES
    (1, 1, '4512 345678', NULL, 1, 1),
    (2, 1, '4603 112233', NULL, 1, 1),
    (3, 1, '4509 876543', NULL, 2, 1),
    (4, NULL, NULL, '77 12 345678', 1, 1);
INSERT INTO JuridicalPerson (Id, Kpp) VALUES (5, '770101001'), (6, '504701001');
-- Номера лиц в реестре владельцев: код региона (77), код инспекции (0001) и порядковый номер.
UPDATE Person SET Number = 770001000000 + Id WHERE Id BETWEEN 1 AND 6;
-- Суммы платных действий (рубли) и операции владельцев для реестра начислений: регистрация, выдача паспорта,
-- техосмотр и штраф.
-- Госпошлины за удостоверение тракториста-машиниста и за талон техосмотра (действие «выдача талона», 1);
-- КБК штрафов - по умолчанию среди штрафов.
INSERT INTO PaidActionType (Name, NameQR, KBK, PaymentGroup_Id, OperationType_Id, Price, ActionType_Id) VALUES
    ('Выдача (замена) удостоверения тракториста-машиниста', 'Госпошлина за выдачу удостоверения', '18610807000000000110', 3, 17, 2000, NULL),
    ('Выдача талона о прохождении техосмотра', 'Госпошлина за выдачу талона техосмотра', '18610807000000000110', 3, NULL, 300, 1);
UPDATE KBK SET IsDefault = 1 WHERE Code = '18611601000000000140';
UPDATE PaidActionType SET Price = 2000 WHERE Name = 'Регистрация машины';
UPDATE PaidActionType SET Price = 500 WHERE Name = 'Выдача паспорта самоходной машины';
UPDATE PaidActionType SET Price = 1500 WHERE Name = 'Технический осмотр';
UPDATE PaidActionType SET Price = 5000 WHERE Name = 'Административный штраф';
INSERT INTO Operation (Id, Person_Id, OperationType_Id, Inspectorate_Id, Inspector_Id, OperationDate, Number, Note) VALUES
    (1, 1, 8, 1, 1, strftime('%Y-%m-%d 10:00:00.000', 'now', '-3 days'), '1', 'Регистрация трактора МТЗ-82'),
    (2, 2, 2, 1, 1, strftime('%Y-%m-%d 11:00:00.000', 'now', '-2 days'), '2', 'Выдача паспорта самоходной машины'),
    (3, 5, 3, 1, 1, strftime('%Y-%m-%d 12:00:00.000', 'now', '-1 days'), '3', 'Технический осмотр экскаватора'),
    (4, 4, 4, 1, 1, strftime('%Y-%m-%d 09:30:00.000', 'now'), '4', 'Штраф за эксплуатацию без регистрации');
-- Права на списки реестра начислений (записи списков - представления): начисления, возвраты, операции и истории отправок.
INSERT INTO UserRight (Inspector_Id, Entity, Code)
SELECT 1, e.Name, c.Code FROM
    (SELECT 'GISGMPChargeView' AS Name UNION SELECT 'GISGMPRefundView' UNION SELECT 'OperationView'
     UNION SELECT 'GISGMPSentChargeView' UNION SELECT 'GISGMPSentRefundView' UNION SELECT 'GISGMPPaymentView'
     UNION SELECT 'GISGMPQuittanceView') e,
    (SELECT 'IN' AS Code UNION SELECT 'UP' UNION SELECT 'DL' UNION SELECT 'SL') c
WHERE NOT EXISTS (SELECT 1 FROM UserRight r WHERE r.Inspector_Id = 1 AND r.Entity = e.Name AND r.Code = c.Code);
-- Штрафы для связи с начислениями: операция 4 (Соколов) и ещё два штрафа - Иванова и ООО "Агротехника".
INSERT INTO Operation (Id, Person_Id, OperationType_Id, Inspectorate_Id, Inspector_Id, OperationDate, Number, Note) VALUES
    (5, 1, 4, 1, 1, strftime('%Y-%m-%d 14:00:00.000', 'now', '-5 days'), '5', 'Штраф за нарушение правил эксплуатации'),
    (6, 5, 4, 1, 1, strftime('%Y-%m-%d 15:00:00.000', 'now', '-4 days'), '6', 'Штраф за непрохождение техосмотра');
INSERT INTO AdministrativeViolation (Id, FineSum) VALUES (4, 5000), (5, 3000), (6, 10000);
INSERT INTO PaidAction (Operation_Id, PaidActionType_Id, KBK)
SELECT o.Id, t.Id, t.KBK FROM Operation o JOIN PaidActionType t ON t.Name = 'Административный штраф' WHERE o.Id IN (4, 5, 6);
