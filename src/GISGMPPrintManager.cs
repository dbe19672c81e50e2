/*
 * Produces Word and Excel output for GIS GMP payments and charges through the WordHelper and
 * ExcelHelper automation helpers. A payment becomes a two-column Word table of labels and values.
 * Charges are flattened into a 25-column string array that Excel saves as a CSV file in a given
 * folder. Two summary reports fill Excel templates with a period caption and a table of sums. Each
 * method opens its own application object, loads a template, fills it and then releases it or
 * quits; the static class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.UI.Common.Helpers;
using IS.DaldeNia.Core.Data; 
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.IO;
using IS.DaldeNia.UI.Common.ViewModels;
using Enum = System.Enum;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Core.Data.Consts;
using System.Globalization;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data.Enums;

namespace IS.DaldeNia.UI.GISGMP
{
    /// <summary>
    /// Класс печати документов
    /// </summary>
    public static class GISGMPPrintManager
    {          
        /// <summary>
        /// Печать платежа
        /// </summary>
        public static void PrintGISGMPPayment(GISGMPPayment item, string templatesType)
        {
            // The Word application object is created first because GetDoc takes it by ref and can
            // change it; the same object is released at the end.
            object objWordApp = WordHelper.OpenWorkbook();

            object objDoc = null;

            // Twenty rows match the twenty label/value pairs written below, so adding or removing
            // a field means changing this count too.
            int rowCount = 20;
            // число столбцов
            int colCount = 2;
            
            objDoc = WordHelper.GetDoc(PrintTypeConsts.PrintPaymentGISGMP, ref objWordApp, null,
                    true);

            // The early exit applies only when templatesType is "2" and no document could be
            // loaded; Word is released before leaving.
            if (templatesType == "2" && objDoc == null)
            {
                WordHelper.ReleaseWord(objWordApp);
                // In service mode the missing template is reported to the caller as an exception;
                // otherwise the method ends silently with no output.
                if (WordHelper.IsService)
                {
                    throw new Exception(
                        "Включена печать в Open Office. Не удалось загрузить шаблон!");
                }
                else
                {
                    return;
                }
            }

            object objTable = WordHelper.AddTable(objWordApp, objDoc, rowCount, colCount, 1, "Table", true);

            // Column 1 holds the labels for rows 1 to 20, and each label's row must match the row
            // of its value in column 2 below.
            WordHelper.SetCell(objTable, 1, 1, "Уникальный идентификатор начисления");
            WordHelper.SetCell(objTable, 2, 1, "Уникальный идентификатор заявки");
            WordHelper.SetCell(objTable, 3, 1, "Назначение платежа");
            WordHelper.SetCell(objTable, 4, 1, "Полная сумма в копейках");
            WordHelper.SetCell(objTable, 5, 1, "Дата произведения платежа ");
            WordHelper.SetCell(objTable, 6, 1, "Наименование Банка");
            WordHelper.SetCell(objTable, 7, 1, "БИК подразделения Банка России");
            WordHelper.SetCell(objTable, 8, 1, "Код SWIFT иностранного банка");
            WordHelper.SetCell(objTable, 9, 1, "Уникальный  идентификатор платежа");
            WordHelper.SetCell(objTable, 10, 1, "Уникальный идентификатор плательщика");
            WordHelper.SetCell(objTable, 11, 1, "Лицевой счет плательщика");
            WordHelper.SetCell(objTable, 12, 1, "БИК банка получателя");
            WordHelper.SetCell(objTable, 13, 1, "Расчетный счет получателя");
            WordHelper.SetCell(objTable, 14, 1, "Идентификатор получателя услуги");
            WordHelper.SetCell(objTable, 15, 1, "Статус, отражающий изменение данных платежа");
            WordHelper.SetCell(objTable, 16, 1, "ИНН получателя (АН)");
            WordHelper.SetCell(objTable, 17, 1, "КПП получателя (АН)");
            WordHelper.SetCell(objTable, 18, 1, "КБК");
            WordHelper.SetCell(objTable, 19, 1, "ОКТМО");
            WordHelper.SetCell(objTable, 20, 1, "Версия форматов взаимодействия  ГИС ГМП с информационными системами участников");

            // Column 2 holds the values in the same row order. The amount and date are converted
            // with ToString under the current culture, and the amount stays in kopecks as its
            // label says.
            WordHelper.SetCell(objTable, 1, 2, item.PaymentTypeSupplierBillID);
            WordHelper.SetCell(objTable, 2, 2, item.PaymentTypeApplicationID);
            WordHelper.SetCell(objTable, 3, 2, item.PaymentTypeNarrative);
            WordHelper.SetCell(objTable, 4, 2, item.PaymentTypeAmount.ToString());            
            WordHelper.SetCell(objTable, 5, 2, item.PaymentTypePaymentDate.ToString());
            WordHelper.SetCell(objTable, 6, 2, item.PaymentTypePaymentIdentificationDataTypeBankName);
            WordHelper.SetCell(objTable, 7, 2, item.PaymentTypePaymentIdentificationDataTypeBankBIK);
            WordHelper.SetCell(objTable, 8, 2, item.PaymentTypePaymentIdentificationDataTypeBankSWIFT);
            WordHelper.SetCell(objTable, 9, 2, item.PaymentTypePaymentIdentificationDataTypeSystemIdentifier);
            WordHelper.SetCell(objTable, 10, 2, item.PaymentTypePayerIdentifier);
            WordHelper.SetCell(objTable, 11, 2, item.PaymentTypePayerPA);
            WordHelper.SetCell(objTable, 12, 2, item.PaymentTypePayeeBankAccBIK);
            WordHelper.SetCell(objTable, 13, 2, item.PaymentTypePayeeBankAccAccountNumber);
            WordHelper.SetCell(objTable, 14, 2, item.RecipientServicesIdentifierField);
            WordHelper.SetCell(objTable, 15, 2, item.ChangeStatus);
            WordHelper.SetCell(objTable, 16, 2, item.PayeeINN);
            WordHelper.SetCell(objTable, 17, 2, item.PayeeKPP);
            WordHelper.SetCell(objTable, 18, 2, item.KBK);
            WordHelper.SetCell(objTable, 19, 2, item.OKATO);
            WordHelper.SetCell(objTable, 20, 2, item.Version);

            // Releases the Word application together with the filled document as the final step.
            WordHelper.ReleaseWord(objWordApp, objDoc);
        }

        /// <summary>
        /// Выгружает начисления в ЕЦИС.
        /// </summary>
        /// <param name="charges">Начисления</param>
        /// <param name="mainInspectorate">Отдел-родитель</param>
        /// <param name="currentInspectorateCode">Код выбранного отдела</param>
        /// <param name="templatesType">Тип экспорта</param>
        /// <param name="folderPath">Папка выгрузки</param>
        public static string PrintChargesEcisExport(
            System.Collections.Generic.Dictionary<GISGMPCharge, Core.Data.Domain.EPGU.EPGUStatementPerson> charges,
            Inspectorate mainInspectorate,
            string templatesType,
            int? currentInspectorateCode,
            string folderPath)
        {
            // Only "1" (MS Excel) is accepted, because saving as CSV goes through the Excel
            // interop Workbook; any other value throws before Excel is opened.
            if (!templatesType.Equals("1"))
                throw new Exception("Выгрузка возможна только с помощью MS Excel");

            // These are declared before the try block so that the catch block can close the
            // workbook and quit Excel when any step fails.
            object app = null;
            object workbook = null;
            object worksheet = null;

            try
            {
                app = ExcelHelper.OpenWorkbook();
                var ignore = app != null ? (object)((Application)app).ReferenceStyle : null;  // это чтобы знать, что используется:R1C1/A1
                // The export template is loaded from the GIS GMP template folder, and its first
                // sheet receives the data.
                workbook = ExcelHelper.GetXlc("ГИС ГМП\\Выгрузка начислений в ЕЦИС.xlt", ref app, true);
                worksheet = ExcelHelper.GetSheet(workbook, 1);

                // The array has one row per dictionary entry and 25 columns in template column
                // order; cells that no branch fills stay null.
                int rows = charges.Count;
                string[,] results = new string[rows, 25];

                /* Подготовка данных */
                using (EcisHelper ecisHelper = new EcisHelper())
                    for (int i = 0; i < charges.Count; i++)
                        if (charges.ElementAtOrDefault(i).Key != null)
                        {
                            // Entry i is fetched with ElementAtOrDefault, which enumerates the
                            // dictionary up to position i, so rows follow the dictionary's
                            // enumeration order. personType is null when the charge has no Person.
                            int? personType = (int?)charges.ElementAtOrDefault(i).Key.Person?.GetPersonType(true);
                            // BillTotalAmount is held in kopecks and is divided by 100 to get
                            // rubles, e.g. 150050 becomes 1500.5. A charge without an amount makes
                            // .Value throw, and the catch below turns that into the report error.
                            double amount = charges.ElementAtOrDefault(i).Key.BillTotalAmount.Value / 100.0;

                            // Columns 0 to 14 describe the charge itself. Missing text becomes an
                            // empty string so that the CSV gets empty fields rather than nulls.
                            results[i, 0] =
                                $"{charges.ElementAtOrDefault(i).Key.BillBillDate:dd.MM.yyyy}";
                            results[i, 1] = mainInspectorate.LongPrintName ?? "";
                            results[i, 2] =
                                charges.ElementAtOrDefault(i).Key.Inspectorate.LongPrintName ?? "";
                            results[i, 3] = charges.ElementAtOrDefault(i).Key.BillSupplierBillID ?? "";
                            results[i, 4] =
                                charges.ElementAtOrDefault(i).Key.Inspectorate.INN ?? "";
                            results[i, 5] =
                                charges.ElementAtOrDefault(i).Key.Inspectorate.KPP ?? "";
                            results[i, 6] = charges.ElementAtOrDefault(i).Key.OKATO ?? "";
                            results[i, 7] = charges.ElementAtOrDefault(i).Key.BillBillFor ?? "";
                            // The budget name is built from the parent department's Name, not from
                            // its LongPrintName.
                            results[i, 8] = $"Бюджет {mainInspectorate.Name}";
                            results[i, 9] = "Доход";
                            results[i, 10] = charges.ElementAtOrDefault(i).Key.KBK ?? "";
                            // InvariantCulture keeps a dot as the decimal separator on any machine
                            // locale, and "0.00" forces two decimals, e.g. 1500.5 gives "1500.50".
                            results[i, 11] = amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                            // The violation's operation date is used when a violation is present;
                            // otherwise the bill date is used.
                            results[i, 12] =
                                $"{charges.ElementAtOrDefault(i).Key.Violation?.OperationDate ?? charges.ElementAtOrDefault(i).Key.BillBillDate:dd.MM.yyyy}";
                            results[i, 13] = charges.ElementAtOrDefault(i).Key.Violation
                                                 ?.AdministrationViolationDecision?.ResolutionSerieNumber ??
                                             "";
                            // Interpolating a missing date yields an empty string, so charges
                            // without a decision get an empty column 14.
                            results[i, 14] =
                                $"{charges.ElementAtOrDefault(i).Key.Violation?.AdministrationViolationDecision?.MaxPerfomanceDate:dd.MM.yyyy}";

                            // Payer columns 15 to 24 come from the charge's own Person when it is
                            // set. Otherwise they come from the statement person held as the
                            // dictionary value.
                            if (charges.ElementAtOrDefault(i).Key.Person != null)
                            {
                                // Type 0 is written as an empty field, and any other value as its
                                // number, e.g. 2 becomes "2". A null type also gives an empty
                                // string.
                                results[i, 15] = personType == 0
                                                     ? string.Empty
                                                     : personType.ToString() ?? "";
                                // Each as-cast succeeds only for the matching subtype. A juridical
                                // person fills KPP and INN in columns 16 and 17, and a physical
                                // person fills INN in column 18.
                                results[i, 16] =
                                    (charges.ElementAtOrDefault(i).Key.Person as JuridicalPerson)?.Kpp ?? "";
                                results[i, 17] =
                                    (charges.ElementAtOrDefault(i).Key.Person as JuridicalPerson)?.Inn ?? "";
                                results[i, 18] =
                                    (charges.ElementAtOrDefault(i).Key.Person as PhysicalPerson)?.Inn ?? "";
                                int? idTypeCode = (charges.ElementAtOrDefault(i).Key.Person as PhysicalPerson)
                                    ?.IdentityDocumentType?.Code;
                                // Document columns 19 and 20 are filled only when a physical
                                // person has a document type with a code; otherwise they stay
                                // null.
                                if (idTypeCode != null)
                                {
                                    // The local document type code is mapped to the ECIS code, and
                                    // the format "00" pads it to two digits, e.g. 1 becomes "01";
                                    // a null mapping gives an empty field.
                                    int? ecisIdCode = ecisHelper.GetMatchingEcisCode(idTypeCode.Value);
                                    results[i, 19] = $"{ecisIdCode:00}";
                                    // The document number is written, upper-cased, only for a
                                    // Russian passport. Other document types leave column 20
                                    // empty.
                                    results[i, 20] =
                                        (charges.ElementAtOrDefault(i).Key.Person as PhysicalPerson)?.IdentityDocumentType
                                            ?.Id == IdentityDocumentTypeConsts.PassportRF
                                            ? (charges.ElementAtOrDefault(i).Key.Person as PhysicalPerson)
                                            ?.IdentityDocumentNumber?.ToUpperInvariant() ?? ""
                                            : string.Empty;
                                }
                                // The full name comes from whichever subtype cast succeeds,
                                // checking the juridical subtype first.
                                results[i, 21] = (charges.ElementAtOrDefault(i).Key.Person as JuridicalPerson)
                                    ?.Fullname ?? (charges.ElementAtOrDefault(i).Key.Person as PhysicalPerson)
                                    ?.Fullname ?? "";
                                results[i, 22] = charges.ElementAtOrDefault(i).Key.Person?.EcisAddress ?? "";
                                // Column 23 is always written as an empty field in this branch.
                                results[i, 23] = string.Empty;
                                results[i, 24] = $"{charges.ElementAtOrDefault(i).Key.Person?.CountryCode}";
                            }
                            else if (charges.ElementAtOrDefault(i).Value != null)
                            {
                                // Unlike the Person branch, the statement person's type is written
                                // as is, and 0 is not blanked.
                                results[i, 15] =
                                    $"{charges.ElementAtOrDefault(i).Value?.PersonType}";
                                results[i, 22] =
                                    charges.ElementAtOrDefault(i).Value?.FullAddress ?? "";

                                // IsPhysical chooses the column set. Physical persons fill INN,
                                // the two-digit document type, the number, the name and
                                // citizenship. Others fill INN in column 17, KPP in column 16 and
                                // the name.
                                if (charges.ElementAtOrDefault(i).Value.IsPhysical)
                                {
                                    results[i, 18] =
                                        charges.ElementAtOrDefault(i).Value?.Inn ?? "";
                                    results[i, 19] =
                                        $"{charges.ElementAtOrDefault(i).Value?.IdentityDocumentType:00}";
                                    results[i, 20] =
                                        charges.ElementAtOrDefault(i).Value?.IdentityDocumentNumber ?? "";
                                    results[i, 21] =
                                        charges.ElementAtOrDefault(i).Value?.FullName ?? "";
                                    results[i, 24] =
                                        $"{charges.ElementAtOrDefault(i).Value?.Citizenship}";
                                }
                                else
                                {
                                    results[i, 17] =
                                        charges.ElementAtOrDefault(i).Value?.Inn ?? "";
                                    results[i, 16] =
                                        charges.ElementAtOrDefault(i).Value?.Kpp ?? "";
                                    results[i, 21] =
                                        charges.ElementAtOrDefault(i).Value?.FullName ?? "";
                                }
                            }
                        }
                // For example, three charges fill rows 2 to 4 across columns 1 to 25, leaving the
                // template's header row 1 untouched.
                ExcelHelper.SetCellValues(worksheet,
                    2, 1, (2 + rows) - 1,
                    25, results); // +2 чтобы заголов плюс индексация с 1 а не 0
                // When the workbook is not an interop Workbook, nothing is saved and the method
                // returns null.
                Workbook wb = workbook as Workbook;
                if (wb != null)
                {
                    // The name is the department code padded to two digits, e.g. 7 becomes "07",
                    // followed by a day-month-year-hour-minute timestamp. Without a code only the
                    // timestamp is used, so two exports in the same minute share a name.
                    var fileName =
                        $"{(currentInspectorateCode.HasValue ? currentInspectorateCode.Value.ToString().PadLeft(2, '0') : null)}{DateTime.Now:ddMMyyyyHHmm}.csv";
                    var resultPath = System.IO.Path.Combine(folderPath, fileName);
                    // Saving as xlCSV writes only the active sheet. The final Local argument set
                    // to true makes Excel use the regional list and decimal separators of the
                    // machine.
                    wb.SaveAs(resultPath, XlFileFormat.xlCSV, Type.Missing,
                        Type.Missing, Type.Missing,
                        Type.Missing, XlSaveAsAccessMode.xlNoChange,
                        Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing,
                        true);
                    // Closing with 0 discards changes, since the CSV has already been written.
                    // Excel is then quit and the full file path is returned.
                    wb.Close(0, Type.Missing, Type.Missing);
                    (app as Application)?.Quit();
                    return resultPath;
                }

                return null;
            }
            catch (Exception ex)
            {
                (workbook as Workbook)?.Close(0, Type.Missing, Type.Missing);
                (app as Application)?.Quit();

                // The workbook is closed unsaved and Excel is quit before the error is rethrown.
                // The new exception carries the full message chain of the original but not its
                // type.
                throw new Exception(
                    $"При формировании отчёта произошла ошибка: {ExceptionHelper.GetFullMessage(ex)}");
            }
        }

        /// <summary>
        /// Отчет по квитированию
        /// </summary>
        /// <param name="cellValues">Данные</param>
        /// <param name="beginDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <param name="templatesType">Формат печати</param>
        public static void PrintGisGmpChargeQuitanceSummaryReport(object[,] cellValues, DateTime beginDate, DateTime endDate, string templatesType)
        {
            object objApp = null;
            object objWb = null;
            object sheet = null;
            // This holds Excel's current reference style (R1C1 or A1) so that it can be put back
            // after the template is filled.
            object referenceStyle = null;

            objApp = ExcelHelper.OpenWorkbook();
            if (objApp != null)
            {
                referenceStyle = ((Application)objApp).ReferenceStyle;
            }

            objWb = ExcelHelper.GetXlc(ReportTemplateConsts.GisGmpPaymentQuitanceSummaryReport,
                ref objApp, true);

            // As in the other reports, a missing template in mode "2" releases Excel and then
            // either throws in service mode or returns with no output.
            if (templatesType == "2" && objWb == null)
            {
                ExcelHelper.ReleaseExcel(objApp, null);
                if (ExcelHelper.IsService)
                {
                    throw new Exception(
                        "Включена печать в Open Office. Не удалось загрузить шаблон!");
                }
                else
                {
                    return;
                }
            }

            // Only the first sheet of the template is filled.
            sheet = ExcelHelper.GetSheet(objWb, 1);
                   
            // Row 5, column 1 of the template receives the period caption, with both dates
            // formatted as day.month.year.
            ExcelHelper.SetCell(sheet, 5, 1, string.Format("за период с {0:dd.MM.yyyy} по {1:dd.MM.yyyy}", beginDate, endDate));
            // Data starts at row 9, column 1, and its size follows the array's bounds.
            ExcelHelper.SetCellValues(sheet, 9, 1, cellValues);
            
            // The table runs from header row 8 to row 9 plus the row count, e.g. 10 data rows give
            // rows 8 to 19.
            ExcelHelper.MakeTableAtRange(sheet, 8, 1, 9 + cellValues.GetLength(0), cellValues.GetLength(1));

            // The saved reference style is restored only when one was read, that is, when the
            // application object was not null.
            if (referenceStyle != null)
            {
                ((Application)objApp).ReferenceStyle = (XlReferenceStyle)referenceStyle;
            }

            ExcelHelper.ReleaseExcel(objApp, objWb);
        }

        /// <summary>
        /// Отчет по начислениям и платежам ГИС ГМП
        /// </summary>
        /// <param name="dataCollection">Данные</param>
        /// <param name="beginDate">Период с</param>
        /// <param name="endDate">Период по</param>
        /// <param name="templatesType">Формат печати</param>
        /// <param name="typeReport">Вид отчета: GisGmpChargesSummaryReport - отчет по начислениям, GisGmpPaymentsSummaryReport - отчет по платежам</param>
        public static void PrintGISGMPChargeSummaryReport(List<GISGMPObjectSummaryReportView> dataCollection, DateTime beginDate, DateTime endDate, string templatesType, string typeReport)
        {
            // Column 1 holds the department name, and each distinct budget code adds one column
            // after it.
            var lastColumn = 1; /* формирование отчёта RxC */
            object objApp = null;
            object objWb = null;
            object sheet = null;
            object referenceStyle = null;

            objApp = ExcelHelper.OpenWorkbook();
            if (objApp != null)
            {
                referenceStyle = ((Application)objApp).ReferenceStyle;
            }

            // Any typeReport other than "GisGmpChargesSummaryReport" selects the payments
            // template.
            if (typeReport == "GisGmpChargesSummaryReport")
            {
                objWb = ExcelHelper.GetXlc(ReportTemplateConsts.GisGmpChargesSummaryReport,
                ref objApp, true);
            }
            else
            {
                objWb = ExcelHelper.GetXlc(ReportTemplateConsts.GisGmpPaymentsSummaryReport,
                ref objApp, true);
            }

            if (templatesType == "2" && objWb == null)
            {
                ExcelHelper.ReleaseExcel(objApp, null);
                if (ExcelHelper.IsService)
                {
                    throw new Exception(
                        "Включена печать в Open Office. Не удалось загрузить шаблон!");
                }
                else
                {
                    return;
                }
            }

            sheet = ExcelHelper.GetSheet(objWb, 1);

            ExcelHelper.SetCell(sheet, 5, 1, string.Format("за период с {0:dd.MM.yyyy} по {1:dd.MM.yyyy}", beginDate, endDate));

            // Distinct department codes in first-appearance order; each normally gets one row.
            List<int?> inspectors = dataCollection.Select(x => x.InspectorateCode).Distinct().ToList();
            // Budget-code columns start at column 2 and are numbered in the order codes first
            // appear; kbkColumns maps each code to its one-based column, so it also sets the array
            // width.
            var kbk = dataCollection.Where(x => x.KBK != null).Select(x => x.KBK).Distinct();
            Dictionary<string, int> kbkColumns = new Dictionary<string, int>();

            foreach (var kbkItem in kbk)
            {
                lastColumn++;
                // The note comes from the first record carrying this budget code. The header
                // numbers codes from 1, e.g. the code in column 3 is headed "КБК2".
                string kbkNote = dataCollection.Where(x => x.KBK == kbkItem).Select(x => x.KBKNote).FirstOrDefault();
                ExcelHelper.SetCell(sheet, 8, lastColumn, "КБК" + (lastColumn-1).ToString() + " " + kbkItem + " (" + kbkNote + "), руб.");
                // Distinct above keeps Add from meeting a duplicate key.
                kbkColumns.Add(kbkItem, lastColumn);
            }

            // Width equals lastColumn, the last used column. For example, three budget codes give
            // lastColumn = 4, so four columns: the name plus three sums.
            object[,] cellValues = new object[inspectors.Count(), lastColumn]; //arr[rows, columns]

            // Reordering happens only when code 0 is present: 0 is moved to the end, and a null
            // code, if any, is placed after it. Without code 0, a null code keeps its
            // first-appearance place.
            if (inspectors.Exists(x => x == 0))
            {
                inspectors.RemoveAll(x => x == 0);
                inspectors.Add(0); // то что 0 поместить в конец
                if (inspectors.Exists(x => x == null))
                {
                    inspectors.RemoveAll(x => x == null);
                    inspectors.Add(null); // то что null всегда будет последним 
                }
            }

            // r is the array row being written, and after the loop it equals the number of rows
            // used.
            int r = 0;
            foreach (var insp in inspectors)
            {
                if (insp == null && inspectors.Contains(0))
                {
                    // With a code 0 present a null code gets no row of its own. Its sums are added
                    // onto the row written just before it, which after the reordering above is the
                    // code 0 row; without code 0 the null code has a row of its own.
                    r--;
                }
                else
                {
                    // The row label is the department name from the first record with this code.
                    cellValues[r, 0] = dataCollection.Where(x => x.InspectorateCode == insp).FirstOrDefault()?.InspectorateName;
                }
                // The records of this department, searched once per budget code below.
                var forKBK = dataCollection.Where(x => x.InspectorateCode == insp).ToList();

                foreach (var kbkItem in kbk)
                {
                    // Only the first matching record's sum is taken, so several records with the
                    // same department and budget code are not added together.
                    if (insp != null)
                    {
                        cellValues[r, kbkColumns[kbkItem] - 1] = forKBK.Where(x => x.KBK == kbkItem && x.InspectorateCode == insp).Select(x => x.ObjectSum).FirstOrDefault();
                    }
                    else
                    {
                        // The sum is added to whatever the cell already holds. Convert.ToDecimal
                        // of an empty cell gives 0, so a null code with a row of its own just gets
                        // its own sum.
                        cellValues[r, kbkColumns[kbkItem] - 1] = forKBK.Where(x => x.KBK == kbkItem && x.InspectorateCode == insp).Select(x => x.ObjectSum).FirstOrDefault() + Convert.ToDecimal(cellValues[r, kbkColumns[kbkItem] - 1]);
                    }
                }
                // After a null code merged into code 0 this brings r back to its earlier value,
                // so the total row count stays one per row written.
                r++;
            }
            // The totals label goes directly under the last data row, e.g. three rows fill 9 to 11
            // and the totals go in row 12.
            ExcelHelper.SetCell(sheet, 9 + r, 1, "Всего :");
            // Each budget-code column gets its total cell from the helper, given first data row 9
            // and the row count r.
            foreach (var kbkItem in kbk)
                ExcelHelper.SetSummCell(sheet, 9, r, kbkColumns[kbkItem]);
            
            // This overload takes an explicit last row and column: last row 9 + r - 1, last column
            // lastColumn.
            ExcelHelper.SetCellValues(sheet, 9, 1, 9+r-1, lastColumn, cellValues);
            // When a null code was merged into code 0, the array keeps one unused last row,
            // because the write range above covers only r rows. The table spans header row 8
            // through the totals row 9 + r.
            ExcelHelper.MakeTableAtRange(sheet, 8, 1, 9 + r, lastColumn);

            if (referenceStyle != null)
            {
                ((Application)objApp).ReferenceStyle = (XlReferenceStyle)referenceStyle;
            }

            // Excel is released last, after the user's reference style has been put back.
            ExcelHelper.ReleaseExcel(objApp, objWb);
        }
    }
}
