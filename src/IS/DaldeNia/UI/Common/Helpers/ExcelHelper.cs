using System;
using System.IO;
using Microsoft.Office.Interop.Excel;

namespace IS.DaldeNia.UI.Common.Helpers
{
    /// <summary>Отчёты и выгрузки Excel по шаблонам.</summary>
    public static class ExcelHelper
    {
        /// <summary>Программа работает как служба, без окон.</summary>
        public static bool IsService { get; set; }

        /// <summary>Запускает Excel.</summary>
        public static object OpenWorkbook()
        {
            return new Application();
        }

        /// <summary>Создаёт книгу по шаблону (путь относительно папки шаблонов). Null, если шаблона нет.</summary>
        public static object GetXlc(string templatePath, ref object app, bool visible)
        {
            Application excel = app as Application;
            if (excel == null)
            {
                excel = new Application();
                app = excel;
            }
            excel.Visible = visible;
            string path = Path.Combine(ClientOptionManager.TemplatesFolder, templatePath.Replace('\\', Path.DirectorySeparatorChar));
            return File.Exists(path) ? excel.Workbooks.Add(path) : null;
        }

        /// <summary>Лист книги по номеру (с 1).</summary>
        public static object GetSheet(object workbook, int index)
        {
            Workbook book = workbook as Workbook;
            return book != null ? book.Worksheets[index] : null;
        }

        /// <summary>Записывает значение в ячейку (строка и столбец с 1).</summary>
        public static void SetCell(object sheet, int row, int column, string value)
        {
            Worksheet worksheet = sheet as Worksheet;
            if (worksheet != null)
            {
                worksheet.Cells[row, column].Value2 = value;
            }
        }

        /// <summary>Заполняет ячейки значениями массива, начиная с ячейки (row, column).</summary>
        public static void SetCellValues(object sheet, int row, int column, object[,] values)
        {
            SetCellValues(sheet, row, column, row + values.GetLength(0) - 1, column + values.GetLength(1) - 1, values);
        }

        /// <summary>Заполняет прямоугольник ячеек значениями массива от левого верхнего угла.</summary>
        public static void SetCellValues(object sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, object[,] values)
        {
            Worksheet worksheet = sheet as Worksheet;
            if (worksheet != null)
            {
                GetRange(worksheet, firstRow, firstColumn, lastRow, lastColumn).Value2 = values;
            }
        }

        /// <summary>Обводит диапазон сплошными границами.</summary>
        public static void MakeTableAtRange(object sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            Worksheet worksheet = sheet as Worksheet;
            if (worksheet != null)
            {
                GetRange(worksheet, firstRow, firstColumn, lastRow, lastColumn).Borders.LineStyle = XlLineStyle.xlContinuous;
            }
        }

        /// <summary>
        /// Под rowCount строками столбца, начиная с firstRow, ставит формулу их суммы
        /// (в ячейку строки firstRow + rowCount).
        /// </summary>
        public static void SetSummCell(object sheet, int firstRow, int rowCount, int column)
        {
            Worksheet worksheet = sheet as Worksheet;
            if (worksheet != null)
            {
                string letters = ColumnName(column);
                worksheet.Cells[firstRow + rowCount, column].Formula =
                    string.Format("=SUM({0}{1}:{0}{2})", letters, firstRow, firstRow + rowCount - 1);
            }
        }

        /// <summary>
        /// Сохраняет книгу в папку печати как CSV (имя шаблона, дата и время), закрывает её и Excel.
        /// Возвращает путь файла.
        /// </summary>
        public static string ReleaseExcel(object app, object workbook)
        {
            Workbook book = workbook as Workbook;
            string path = null;
            if (book != null)
            {
                Directory.CreateDirectory(ClientOptionManager.PrintFolder);
                string name = Path.Combine(ClientOptionManager.PrintFolder,
                    string.Format("{0} {1:yyyy-MM-dd HH-mm-ss-fff}", book.Name, DateTime.Now));
                path = name + ".csv";
                for (int number = 2; File.Exists(path); number++)
                {
                    path = name + " (" + number + ").csv";
                }
                book.SaveAs(path, XlFileFormat.xlCSV, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, true);
                book.Close(false, Type.Missing, Type.Missing);
            }
            Application excel = app as Application;
            if (excel != null)
            {
                excel.Quit();
            }
            return path;
        }

        private static Range GetRange(Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            return worksheet.get_Range(worksheet.Cells[firstRow, firstColumn], worksheet.Cells[lastRow, lastColumn]);
        }

        /// <summary>Буквы столбца в нотации A1: 1 - A, 26 - Z, 27 - AA.</summary>
        private static string ColumnName(int column)
        {
            string letters = string.Empty;
            for (; column > 0; column = (column - 1) / 26)
            {
                letters = (char)('A' + (column - 1) % 26) + letters;
            }
            return letters;
        }
    }
}
