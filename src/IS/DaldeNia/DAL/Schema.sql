-- Схема базы программы; применяется, когда файл базы новый.
CREATE TABLE Region (Id INTEGER PRIMARY KEY, Code INTEGER NOT NULL, Name TEXT);
CREATE TABLE Inspectorate (Id INTEGER PRIMARY KEY, Region_Id INTEGER REFERENCES Region(Id), Code INTEGER, Name TEXT,
    LongPrintName TEXT, INN TEXT, KPP TEXT, OGRN TEXT, IsMain INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Inspector (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER REFERENCES Inspectorate(Id), Name TEXT);
CREATE TABLE RegionOption (Id INTEGER PRIMARY KEY, Name TEXT, ValueData TEXT);
CREATE TABLE UserRight (Id INTEGER PRIMARY KEY, Inspector_Id INTEGER REFERENCES Inspector(Id), Entity TEXT, Code TEXT);
-- GisGmpId: идентификатор в ГИС ГМП, о котором запрос (УИН отправленного начисления).
CREATE TABLE SMEVQuestion (Id INTEGER PRIMARY KEY, Kind TEXT, Inspector_Id INTEGER, QuestionDate DATETIME,
    QuestionText TEXT, IsGotResult INTEGER NOT NULL DEFAULT 0, ResultDate DATETIME, ResultText TEXT, ShortResultText TEXT,
    GisGmpId TEXT);
CREATE TABLE GISGMPCharge (Id INTEGER PRIMARY KEY AUTOINCREMENT, Person_Id INTEGER, Operation_Id INTEGER, Inspector_Id INTEGER, Inspectorate_Id INTEGER,
    BillSupplierBillID TEXT, BillBillDate DATETIME, BillBillFor TEXT, BillTotalAmount INTEGER, BillVersion TEXT,
    BillSupplierOrgInfoINN TEXT, BillSupplierOrgInfoKPP TEXT, BillSupplierOrgInfoName TEXT, KBK TEXT, OKATO TEXT,
    UnifiedPayerIdentifier TEXT, PayerName TEXT, PguId TEXT, ChangeStatus TEXT, ChangeStatusText TEXT,
    IsSended INTEGER NOT NULL DEFAULT 0, PackageDate DATETIME, QuittanceStatus INTEGER, DutyResidueSum NUMERIC,
    SrvCode TEXT, BillValidUntil DATETIME, BillSupplierOrgInfoOGRN TEXT, BillSupplierOrgInfoAccountBankBIK TEXT,
    BillSupplierOrgInfoAccountBankName TEXT, BillSupplierOrgInfoAccountAccount TEXT, BillSupplierOrgInfoCorrespondentAccountBank TEXT,
    TreasureBranch TEXT, BudgetIndexStatus TEXT, BudgetIndexPurpose TEXT, BudgetIndexTaxPeriod TEXT, BudgetIndexTaxDocNumber TEXT,
    BudgetIndexTaxDocDate TEXT, BudgetIndexPaymentType TEXT, PaymentTypePaymentIdentificationDataTypeSystemIdentifier TEXT,
    MultiplierSize INTEGER, DiscountSize TEXT, DiscountDate TEXT, PackageId TEXT, ErrorText TEXT);
CREATE TABLE GISGMPPayment (Id INTEGER PRIMARY KEY AUTOINCREMENT, Person_Id INTEGER, GISGMPCharge_Id INTEGER REFERENCES GISGMPCharge(Id),
    ImportData_Id INTEGER, PaymentTypePaymentIdentificationDataTypeSystemIdentifier TEXT, PaymentTypeSupplierBillID TEXT,
    PaymentTypeAmount INTEGER, PaymentTypePaymentDate DATETIME, PaymentTypeNarrative TEXT, PaymentTypePayerIdentifier TEXT,
    PayerName TEXT, PayeeINN TEXT, PayeeKPP TEXT, KBK TEXT, OKATO TEXT, LoadDate DATETIME,
    IsWaitingForSmevAnswer INTEGER NOT NULL DEFAULT 0, PaymentTypeApplicationID TEXT, PaymentTypePaymentIdentificationDataTypeBankName TEXT,
    PaymentTypePaymentIdentificationDataTypeBankBIK TEXT, PaymentTypePaymentIdentificationDataTypeBankSWIFT TEXT, PaymentTypePayerPA TEXT,
    PaymentTypePayeeBankAccBIK TEXT, PaymentTypePayeeBankAccAccountNumber TEXT, RecipientServicesIdentifierField TEXT,
    ChangeStatus TEXT, Version TEXT);
-- Квитанции: строка на каждый платёж, с которым ГИС ГМП сквитировала начисление (УИП платежа; у квитирования без
-- платежа - 'Сквитировано без платежа'; у начисления без платежей - пусто). Status и Residue - статус и остаток
-- начисления по последнему ответу. Annulment: NULL - действует, 0 - запрошена отмена, 1 - отменена.
CREATE TABLE GISGMPQuittance (Id INTEGER PRIMARY KEY, GISGMPCharge_Id INTEGER REFERENCES GISGMPCharge(Id), SupplierBillID TEXT,
    PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier TEXT, Status TEXT, Residue INTEGER,
    Annulment INTEGER, LoadDate DATETIME);
CREATE INDEX GISGMPQuittance_Charge ON GISGMPQuittance (GISGMPCharge_Id);
CREATE INDEX GISGMPQuittance_Payment ON GISGMPQuittance (PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier);
CREATE INDEX SMEVQuestion_GisGmpId ON SMEVQuestion (GisGmpId);
CREATE TABLE ImportData (Id INTEGER PRIMARY KEY, Type TEXT, Inspector_Id INTEGER, CreateDate DATETIME, Note TEXT);
-- EcisCode: код вида документа в выгрузке ЕЦИС.
CREATE TABLE IdentityDocumentType (Id INTEGER PRIMARY KEY, Name TEXT, Code INTEGER, Mask TEXT, EcisCode INTEGER);
-- Заявления ЕПГУ (заполняет модуль ЕПГУ): заявитель (FullName, IsPhysical) и код услуги ЕПГУ.
CREATE TABLE EPGUStatement (Id INTEGER PRIMARY KEY, PguId TEXT, Status INTEGER, FullName TEXT, IsPhysical INTEGER, ServiceCode TEXT);
CREATE VIEW EPGUStatementView AS SELECT Id, PguId, Status, FullName, IsPhysical, ServiceCode FROM EPGUStatement;
CREATE TABLE KBK (Id INTEGER PRIMARY KEY, Code TEXT, Note TEXT, PaymentGroup_Id INTEGER, IsDefault INTEGER NOT NULL DEFAULT 0);
CREATE TABLE OKATO (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER REFERENCES Inspectorate(Id), Code TEXT, Note TEXT,
    IsDefault INTEGER NOT NULL DEFAULT 0, IsActive INTEGER NOT NULL DEFAULT 1);
CREATE TABLE Option (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER REFERENCES Inspectorate(Id), Option_Id INTEGER, ValueData TEXT);
CREATE TABLE AutoComplete (Id INTEGER PRIMARY KEY, Inspector_Id INTEGER, TypeCode TEXT, Value TEXT);
CREATE TABLE GISGMPServiceCatalog (Id INTEGER PRIMARY KEY, Code TEXT, Name TEXT, Description TEXT, Kbk TEXT, Okato TEXT,
    CurrencyCode TEXT, ServiceCategoryCode TEXT, ServiceCategoryName TEXT, IsActive INTEGER NOT NULL DEFAULT 0,
    PayeeName TEXT, PayeeNamePaymentParameter TEXT, PayeeInn TEXT, PayeeKpp TEXT, PayeeOgrn TEXT, PayeeOktmo TEXT,
    PayeeAccount TEXT, PayeeAccountKind INTEGER, PayeeBankBik TEXT, PayeeBankName TEXT, PayeeBankSwift TEXT,
    PayeeCorrespondentBankAccount TEXT, PaymentKind INTEGER, PaymentPurpose TEXT, RevisionDate DATETIME);
-- Возвраты платежей ГИС ГМП.
CREATE TABLE GISGMPRefund (Id INTEGER PRIMARY KEY AUTOINCREMENT, Person_Id INTEGER, Inspector_Id INTEGER, Inspectorate_Id INTEGER,
    RefundId TEXT, RefundDocDate DATETIME, Version TEXT, ChangeStatus TEXT, IsSended INTEGER NOT NULL DEFAULT 0, RefundStatusText TEXT,
    BudgetLevel TEXT, KBK TEXT, OKATO TEXT, RefundApplicationAppNum TEXT, RefundApplicationAppDate DATETIME,
    RefundApplicationPaymentIdentificationDataTypeSystemIdentifier TEXT, RefundApplicationСashType TEXT,
    RefundApplicationPurpose TEXT, RefundApplicationAmount INTEGER,
    RefundBasisDocKind TEXT, RefundBasisDocNumber TEXT, RefundBasisDocDate DATETIME,
    RefundPayeePayerName TEXT, RefundPayeePayerIdentifier TEXT, RefundPayeePayerBankBik TEXT, RefundPayeePayerBankName TEXT,
    RefundPayeePayerBankAccountNumber TEXT, RefundPayeePayerBankCorrespondentBankAccount TEXT, RefundPayeePayerBankPayeeAccount TEXT,
    RefundPayeePayerKBK TEXT, RefundPayeePayerOKTMO TEXT,
    RefundPayerName TEXT, RefundPayerINN TEXT, RefundPayerKPP TEXT, RefundPayerOGRN TEXT, RefundPayerUBP TEXT);
-- Владельцы (заполняет модуль владельцев): общая строка Person и строка физического или юридического лица с тем же Id.
-- Группа лица (PersonGroup_Id): 1 - физическое, 2 - юридическое, 3 - индивидуальный предприниматель.
-- Number: номер лица в реестре владельцев.
CREATE TABLE Person (Id INTEGER PRIMARY KEY, Fullname TEXT, Inn TEXT, Address TEXT, ShortAddress TEXT, Snils TEXT,
    PersonGroup_Id INTEGER, CountryCode INTEGER, Number INTEGER);
-- Вид физического лица (PhysicalPersonType_Id): 1 - гражданин, 2 - индивидуальный предприниматель.
CREATE TABLE PhysicalPerson (Id INTEGER PRIMARY KEY REFERENCES Person(Id),
    IdentityDocumentType_Id INTEGER REFERENCES IdentityDocumentType(Id), IdentityDocumentNumber TEXT, DriverLicense TEXT,
    PhysicalPersonType_Id INTEGER, Citizenship_Id INTEGER REFERENCES Country(Id));
CREATE TABLE JuridicalPerson (Id INTEGER PRIMARY KEY REFERENCES Person(Id), Kpp TEXT);
CREATE TABLE Bic (Id INTEGER PRIMARY KEY, Code TEXT NOT NULL, Name TEXT);
-- Платежи с плательщиком, суммой неаннулированных возвратов (в копейках и рублях) и квитированием: статус берётся из
-- квитанции с УИП платежа (действующей, иначе с запрошенной отменой, иначе последней отменённой). Вид документа
-- плательщика - по коду документа ГИС ГМП в идентификаторе физического лица (1, код, номер из 20 знаков, код страны;
-- коды как в GISGMPHelper.GisGmpDocumentCodeByIdentityDocCode, 14 - СНИЛС).
CREATE VIEW GISGMPPaymentView AS
SELECT v.*, COALESCE(v.PaymentTypeAmount, 0) / 100.0 AS Money, v.RefundAmount / 100.0 AS RefundMoney
FROM (SELECT p.Id, p.Person_Id, COALESCE(pe.Fullname, p.PayerName) AS PersonName, pe.Number AS PersonNumber,
        p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier, p.PaymentTypeSupplierBillID, p.PaymentTypeAmount,
        p.PaymentTypePaymentDate, p.PaymentTypeNarrative, p.PaymentTypeNarrative AS PaymentTypeBudgetIndexPurpose,
        p.PaymentTypePayerIdentifier, p.PayeeINN, p.PayeeKPP, p.KBK, p.OKATO,
        (SELECT COALESCE(SUM(r.RefundApplicationAmount), 0) FROM GISGMPRefund r
            WHERE r.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier = p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier
            AND COALESCE(r.ChangeStatus, '') <> '3') AS RefundAmount,
        p.GISGMPCharge_Id, p.PaymentTypeApplicationID, p.PaymentTypePayerPA, p.PaymentTypePayeeBankAccBIK,
        p.PaymentTypePayeeBankAccAccountNumber, p.RecipientServicesIdentifierField, p.ChangeStatus, p.Version,
        p.PaymentTypePaymentIdentificationDataTypeBankName, p.PaymentTypePaymentIdentificationDataTypeBankBIK,
        p.PaymentTypePaymentIdentificationDataTypeBankSWIFT,
        CASE WHEN length(p.PaymentTypePayerIdentifier) = 26 AND substr(p.PaymentTypePayerIdentifier, 1, 1) = '1' THEN
            CASE substr(p.PaymentTypePayerIdentifier, 2, 2) WHEN '14' THEN 'СНИЛС' ELSE
                (SELECT t.Name FROM IdentityDocumentType t WHERE t.Code = CASE substr(p.PaymentTypePayerIdentifier, 2, 2)
                    WHEN '01' THEN 21 WHEN '02' THEN 3 WHEN '03' THEN 10 WHEN '06' THEN 12 WHEN '07' THEN 7 WHEN '22' THEN 28 END
                    ORDER BY t.Id LIMIT 1) END
        END AS IdentityDocumentName,
        CASE WHEN p.GISGMPCharge_Id IS NOT NULL
            OR EXISTS (SELECT 1 FROM GISGMPCharge c WHERE c.BillSupplierBillID = p.PaymentTypeSupplierBillID
                OR c.PaymentTypePaymentIdentificationDataTypeSystemIdentifier = p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier) THEN 1 ELSE 0 END
            AS IsExistingChargeByThisPayment,
        CASE WHEN q.Annulment = 1 THEN NULL ELSE q.Status END AS QuittanceStatusText,
        CASE WHEN q.Annulment = 1 THEN NULL ELSE q.Status END AS QuittanceStatusTextNew,
        q.Annulment AS QuittanceAnnulment
    FROM GISGMPPayment p LEFT JOIN Person pe ON pe.Id = p.Person_Id
    LEFT JOIN GISGMPQuittance q ON q.Id = (SELECT q2.Id FROM GISGMPQuittance q2
        WHERE q2.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier = p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier
        ORDER BY COALESCE(q2.Annulment, -1), q2.Id DESC LIMIT 1)) v;
-- Квитанция с данными начисления и сквитированного платежа (по УИП) и суммой его возвратов (из GISGMPPaymentView).
CREATE VIEW GISGMPQuittanceView AS
SELECT q.Id, q.SupplierBillID, c.BillBillFor, c.PayerName, c.BillTotalAmount / 100.0 AS Money, q.Status AS QuittanceStatusText,
    q.Residue / 100.0 AS BalanceText, q.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier, q.LoadDate AS CreationDate,
    q.Annulment, q.GISGMPCharge_Id, c.Inspectorate_Id, p.PaymentTypeApplicationID AS ApplicationID,
    COALESCE(p.PayeeINN, c.BillSupplierOrgInfoINN) AS PayeeINN, COALESCE(p.PayeeKPP, c.BillSupplierOrgInfoKPP) AS PayeeKPP,
    COALESCE(c.KBK, p.KBK) AS KBK, COALESCE(c.OKATO, p.OKATO) AS OKATO,
    COALESCE(p.PaymentTypePayerIdentifier, c.UnifiedPayerIdentifier) AS PayerIdentifier,
    p.PaymentTypePaymentIdentificationDataTypeBankName AS PaymentIdentificationDataPaymentIdentificationDataTypeBankName,
    p.PaymentTypePaymentIdentificationDataTypeBankBIK AS PaymentIdentificationDataPaymentIdentificationDataTypeBankBIK,
    p.PaymentTypePaymentIdentificationDataTypeBankSWIFT AS PaymentIdentificationDataPaymentIdentificationDataTypeBankSWIFT,
    p.RefundMoney AS RefundAmount
FROM GISGMPQuittance q LEFT JOIN GISGMPCharge c ON c.Id = q.GISGMPCharge_Id
    LEFT JOIN GISGMPPaymentView p ON p.Id = (SELECT MIN(Id) FROM GISGMPPayment
        WHERE PaymentTypePaymentIdentificationDataTypeSystemIdentifier = q.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier);
-- Печать документов на оплату: группы платежей, виды платных действий, категории и напечатанные QR-коды.
CREATE TABLE PaymentGroup (Id INTEGER PRIMARY KEY, Name TEXT);
-- Sum: сумма платежа за действие в рублях (госпошлина, плата), если она постоянная.
CREATE TABLE PaidActionType (Id INTEGER PRIMARY KEY, Name TEXT, NameQR TEXT, KBK TEXT, PaymentGroup_Id INTEGER REFERENCES PaymentGroup(Id),
    OperationType_Id INTEGER REFERENCES OperationType(Id), Price NUMERIC, ActionType_Id INTEGER);
CREATE TABLE QRCodeCategory (Id INTEGER PRIMARY KEY, KBK TEXT, OperationNameBySB TEXT, Category TEXT);
CREATE TABLE QRCode (Id INTEGER PRIMARY KEY, IsPP INTEGER NOT NULL DEFAULT 0, CreateDate DATETIME, Inspector_Id INTEGER, Code TEXT);
CREATE VIEW PersonView AS
SELECT p.Id, p.Fullname AS Name, p.Number, p.Address, p.ShortAddress, p.Inn, j.Kpp, p.Snils, p.PersonGroup_Id,
    CASE WHEN f.Id IS NULL THEN 0 ELSE 1 END AS IsPhysical
FROM Person p LEFT JOIN PhysicalPerson f ON f.Id = p.Id LEFT JOIN JuridicalPerson j ON j.Id = p.Id;
-- Страны (ОКСМ) и виды операций с машинами.
CREATE TABLE Country (Id INTEGER PRIMARY KEY, Name TEXT, CountryCode INTEGER);
CREATE TABLE OperationType (Id INTEGER PRIMARY KEY, Name TEXT);
-- Постановления по правонарушениям (заполняет модуль правонарушений), по операции.
CREATE TABLE AdministrationViolationDecision (Id INTEGER PRIMARY KEY, Operation_Id INTEGER, ResolutionSerie TEXT,
    ResolutionNumber TEXT, ResolutionDate DATETIME, MaxPerfomanceDate DATETIME);
-- Начисления с плательщиком, инспекцией и текстами статусов.
CREATE VIEW GISGMPChargeView AS
SELECT c.Id, c.Person_Id, COALESCE(p.Fullname, c.PayerName) AS PersonName, p.Number AS PersonNumber, c.Operation_Id, c.Inspector_Id, c.Inspectorate_Id,
    i.Code AS InspectorateCode, i.Name AS InspectorateName, c.BillSupplierBillID, c.BillBillDate, c.BillValidUntil, c.BillBillFor,
    c.BillTotalAmount, COALESCE(c.BillTotalAmount, 0) / 100.0 AS Money, c.BillVersion, c.BillSupplierOrgInfoName,
    c.BillSupplierOrgInfoINN, c.BillSupplierOrgInfoKPP, c.BillSupplierOrgInfoOGRN, c.KBK, c.OKATO, c.SrvCode, c.TreasureBranch,
    c.UnifiedPayerIdentifier, c.PayerName, c.PguId, c.PaymentTypePaymentIdentificationDataTypeSystemIdentifier,
    c.ChangeStatus, c.ChangeStatusText, c.IsSended, c.PackageId, c.PackageDate, c.ErrorText,
    c.QuittanceStatus, s.Text AS QuittanceStatusText, s.Text AS QuittanceStatusTextNew,
    -- Квитирование отменено: квитанции есть, и действующих (или с запрошенной отменой) среди них нет.
    CASE WHEN EXISTS (SELECT 1 FROM GISGMPQuittance q WHERE q.GISGMPCharge_Id = c.Id AND q.Annulment = 1)
        AND NOT EXISTS (SELECT 1 FROM GISGMPQuittance q WHERE q.GISGMPCharge_Id = c.Id AND COALESCE(q.Annulment, 0) = 0
            AND COALESCE(q.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier, '') <> '') THEN 1 ELSE 0 END
        AS Annulment,
    -- Запрос в работе: 2 - запрос о квитировании без ответа, 1 - запрошена отмена квитирования.
    CASE WHEN EXISTS (SELECT 1 FROM SMEVQuestion sq WHERE sq.GisGmpId = c.BillSupplierBillID AND sq.IsGotResult = 0
            AND sq.Kind IN ('ГИС ГМП Квитирование', 'ГИС ГМП Квитирование без платежа', 'ГИС ГМП Отмена квитирования')) THEN 2
        WHEN EXISTS (SELECT 1 FROM GISGMPQuittance q WHERE q.GISGMPCharge_Id = c.Id AND q.Annulment = 0) THEN 1 END
        AS StatusProcessingQuittance,
    c.DutyResidueSum, c.MultiplierSize, c.DiscountSize, c.DiscountDate,
    -- Статус оплаты: 0 - оплачено (полностью или частично), 1 - не оплачено, NULL - ГИС ГМП начисление не принимала.
    CASE WHEN c.IsSended = 0 AND COALESCE(c.ChangeStatus, '1') = '1' THEN NULL WHEN c.QuittanceStatus IN (1, 2, 4, 5) THEN 0 ELSE 1 END
        AS BillStatus,
    (SELECT COALESCE(SUM(p.PaymentTypeAmount), 0) FROM GISGMPPayment p WHERE p.GISGMPCharge_Id = c.Id) AS UsedAmount
FROM GISGMPCharge c LEFT JOIN Person p ON p.Id = c.Person_Id LEFT JOIN Inspectorate i ON i.Id = c.Inspectorate_Id
LEFT JOIN (SELECT 1 AS Code, 'Сквитировано' AS Text UNION ALL SELECT 2, 'Предварительно сквитировано'
    UNION ALL SELECT 3, 'Не сквитировано' UNION ALL SELECT 4, 'Сквитировано с отсутствующим в системе платежом'
    UNION ALL SELECT 5, 'Принудительно сквитировано по инициативе АН/ГАН с платежом') s ON s.Code = c.QuittanceStatus;
-- Операции с машинами (заполняет модуль операций): лицо, вид операции, инспекция, инспектор и дата.
CREATE TABLE Operation (Id INTEGER PRIMARY KEY, Person_Id INTEGER REFERENCES Person(Id), OperationType_Id INTEGER REFERENCES OperationType(Id),
    Inspectorate_Id INTEGER REFERENCES Inspectorate(Id), Inspector_Id INTEGER, OperationDate DATETIME, Number TEXT, Note TEXT);
-- Операции с лицом, видом, платным действием вида (первым по Id: его КБК, группа и сумма) и отметкой о начислении ГИС ГМП.
-- IsFine: платёж по операции - штраф (группа платежей 1).
CREATE VIEW OperationView AS
SELECT o.Id, o.Person_Id, p.Fullname AS PersonName, p.Number AS PersonNumber, o.OperationType_Id, t.Name AS OperationTypeName,
    o.Inspectorate_Id, i.Code AS InspectorateCode, i.Name AS InspectorateName, o.Inspector_Id, ins.Name AS InspectorName,
    o.OperationDate, o.Number, o.Note, pa.Id AS PaidActionType_Id, pa.Name AS PaidActionTypeName, pa.KBK, pa.PaymentGroup_Id, pa.Price AS Sum,
    CASE WHEN pa.PaymentGroup_Id = 1 THEN 1 ELSE 0 END AS IsFine,
    CASE WHEN EXISTS (SELECT 1 FROM GISGMPCharge c WHERE c.Operation_Id = o.Id) THEN 1 ELSE 0 END AS HasGISGMPCharge
FROM Operation o LEFT JOIN Person p ON p.Id = o.Person_Id LEFT JOIN OperationType t ON t.Id = o.OperationType_Id
LEFT JOIN Inspectorate i ON i.Id = o.Inspectorate_Id LEFT JOIN Inspector ins ON ins.Id = o.Inspector_Id
LEFT JOIN PaidActionType pa ON pa.Id = (SELECT MIN(x.Id) FROM PaidActionType x WHERE x.OperationType_Id = o.OperationType_Id);
-- Платёжные документы (модуль платежей): платёж лица по КБК и ОКТМО; GISGMPPayment_Id - платёж ГИС ГМП, из которого
-- документ сделан, GISGMPCharge_Id - начисление, по которому он создан.
CREATE TABLE KnownPayment (Id INTEGER PRIMARY KEY, Person_Id INTEGER REFERENCES Person(Id), Inspectorate_Id INTEGER, Inspector_Id INTEGER,
    PaymentGroup_Id INTEGER, PaymentDocumentType_Id INTEGER, PaidActionType_Id INTEGER, GISGMPPayment_Id INTEGER, GISGMPCharge_Id INTEGER,
    Operation_Id INTEGER, Number TEXT, KBK TEXT, OKATO_Id INTEGER, MoneySum NUMERIC, Purpose TEXT, PresentationDate DATETIME,
    PaymentDate DATETIME, PayerName TEXT);
-- Отправленные версии начислений и возвратов: строка на каждую принятую ГИС ГМП отправку (копия строки на момент отправки).
CREATE TABLE GISGMPSentCharge (Id INTEGER PRIMARY KEY, GISGMPCharge_Id INTEGER REFERENCES GISGMPCharge(Id), SuccessfulSendDate DATETIME,
    SendInspector_Id INTEGER, Person_Id INTEGER, Operation_Id INTEGER, Inspector_Id INTEGER, Inspectorate_Id INTEGER,
    BillSupplierBillID TEXT, BillBillDate DATETIME, BillBillFor TEXT, BillTotalAmount INTEGER, BillVersion TEXT,
    BillSupplierOrgInfoINN TEXT, BillSupplierOrgInfoKPP TEXT, BillSupplierOrgInfoName TEXT, KBK TEXT, OKATO TEXT,
    UnifiedPayerIdentifier TEXT, PayerName TEXT, PguId TEXT, ChangeStatus TEXT, ChangeStatusText TEXT,
    IsSended INTEGER NOT NULL DEFAULT 0, PackageDate DATETIME, QuittanceStatus INTEGER, DutyResidueSum NUMERIC,
    SrvCode TEXT, BillValidUntil DATETIME, BillSupplierOrgInfoOGRN TEXT, BillSupplierOrgInfoAccountBankBIK TEXT,
    BillSupplierOrgInfoAccountBankName TEXT, BillSupplierOrgInfoAccountAccount TEXT, BillSupplierOrgInfoCorrespondentAccountBank TEXT,
    TreasureBranch TEXT, BudgetIndexStatus TEXT, BudgetIndexPurpose TEXT, BudgetIndexTaxPeriod TEXT, BudgetIndexTaxDocNumber TEXT,
    BudgetIndexTaxDocDate TEXT, BudgetIndexPaymentType TEXT, PaymentTypePaymentIdentificationDataTypeSystemIdentifier TEXT,
    MultiplierSize INTEGER, DiscountSize TEXT, DiscountDate TEXT, PackageId TEXT, ErrorText TEXT);
CREATE INDEX GISGMPSentCharge_Bill ON GISGMPSentCharge (BillSupplierBillID);
CREATE TABLE GISGMPSentRefund (Id INTEGER PRIMARY KEY, GISGMPRefund_Id INTEGER REFERENCES GISGMPRefund(Id), SuccessfulSendDate DATETIME,
    SendInspector_Id INTEGER, Person_Id INTEGER, Inspector_Id INTEGER, Inspectorate_Id INTEGER,
    RefundId TEXT, RefundDocDate DATETIME, Version TEXT, ChangeStatus TEXT, IsSended INTEGER NOT NULL DEFAULT 0, RefundStatusText TEXT,
    BudgetLevel TEXT, KBK TEXT, OKATO TEXT, RefundApplicationAppNum TEXT, RefundApplicationAppDate DATETIME,
    RefundApplicationPaymentIdentificationDataTypeSystemIdentifier TEXT, RefundApplicationСashType TEXT,
    RefundApplicationPurpose TEXT, RefundApplicationAmount INTEGER,
    RefundBasisDocKind TEXT, RefundBasisDocNumber TEXT, RefundBasisDocDate DATETIME,
    RefundPayeePayerName TEXT, RefundPayeePayerIdentifier TEXT, RefundPayeePayerBankBik TEXT, RefundPayeePayerBankName TEXT,
    RefundPayeePayerBankAccountNumber TEXT, RefundPayeePayerBankCorrespondentBankAccount TEXT, RefundPayeePayerBankPayeeAccount TEXT,
    RefundPayeePayerKBK TEXT, RefundPayeePayerOKTMO TEXT,
    RefundPayerName TEXT, RefundPayerINN TEXT, RefundPayerKPP TEXT, RefundPayerOGRN TEXT, RefundPayerUBP TEXT);
CREATE INDEX GISGMPSentRefund_Person ON GISGMPSentRefund (Person_Id);
-- Возвраты и их отправленные версии для списков: с инспекцией, инспектором, лицом и суммой платежа.
CREATE VIEW GISGMPRefundView AS
SELECT r.*, COALESCE(r.RefundApplicationAmount, 0) / 100.0 AS RefundApplicationAmountMoney, i.Code AS InspectorateCode,
    i.Name AS InspectorateName, ins.Name AS InspectorName, ins.Name AS InspectorFullName, pe.Fullname AS PersonName,
    (SELECT p.PaymentTypeAmount FROM GISGMPPayment p
        WHERE p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier = r.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier
        ORDER BY p.Id LIMIT 1) AS PaymentTypeAmount
FROM GISGMPRefund r LEFT JOIN Inspectorate i ON i.Id = r.Inspectorate_Id LEFT JOIN Inspector ins ON ins.Id = r.Inspector_Id
LEFT JOIN Person pe ON pe.Id = r.Person_Id;
CREATE VIEW GISGMPSentRefundView AS
SELECT r.*, COALESCE(r.RefundApplicationAmount, 0) / 100.0 AS RefundApplicationAmountMoney, i.Code AS InspectorateCode,
    i.Name AS InspectorateName, ins.Name AS InspectorName, ins.Name AS InspectorFullName, pe.Fullname AS PersonName,
    (SELECT p.PaymentTypeAmount FROM GISGMPPayment p
        WHERE p.PaymentTypePaymentIdentificationDataTypeSystemIdentifier = r.RefundApplicationPaymentIdentificationDataTypeSystemIdentifier
        ORDER BY p.Id LIMIT 1) AS PaymentTypeAmount
FROM GISGMPSentRefund r LEFT JOIN Inspectorate i ON i.Id = r.Inspectorate_Id LEFT JOIN Inspector ins ON ins.Id = r.Inspector_Id
LEFT JOIN Person pe ON pe.Id = r.Person_Id;
CREATE VIEW GISGMPSentChargeView AS
SELECT s.*, COALESCE(p.Fullname, s.PayerName) AS PersonName, i.Code AS InspectorateCode, i.Name AS InspectorateName,
    COALESCE(s.BillTotalAmount, 0) / 100.0 AS Money, ins.Name AS InspectorName
FROM GISGMPSentCharge s LEFT JOIN Person p ON p.Id = s.Person_Id LEFT JOIN Inspectorate i ON i.Id = s.Inspectorate_Id
LEFT JOIN Inspector ins ON ins.Id = s.SendInspector_Id;
-- Штрафы по правонарушениям (заполняет модуль правонарушений): строка на операцию штрафа (Id - её Id), сумма в рублях.
CREATE TABLE AdministrativeViolation (Id INTEGER PRIMARY KEY REFERENCES Operation(Id), FineSum NUMERIC);
-- Платные действия операций (заполняет модуль операций): вид действия и его КБК.
CREATE TABLE PaidAction (Id INTEGER PRIMARY KEY, Operation_Id INTEGER REFERENCES Operation(Id),
    PaidActionType_Id INTEGER REFERENCES PaidActionType(Id), KBK TEXT);
-- Штрафы с лицом операции и отметкой о начислении ГИС ГМП, связанном с операцией штрафа.
CREATE VIEW AdministrativeViolationView AS
SELECT v.Id, o.Person_Id, p.Fullname AS PersonName, o.OperationDate, v.FineSum,
    CASE WHEN EXISTS (SELECT 1 FROM GISGMPCharge c WHERE c.Operation_Id = v.Id) THEN 1 ELSE 0 END AS IsExistGISGMPCharge
FROM AdministrativeViolation v JOIN Operation o ON o.Id = v.Id LEFT JOIN Person p ON p.Id = o.Person_Id;
