using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Word;

namespace IS.DaldeNia.UI.Common.Helpers
{
    /// <summary>Печать документов Word по шаблонам с закладками.</summary>
    public static class WordHelper
    {
        /// <summary>Программа работает как служба, без окон.</summary>
        public static bool IsService { get; set; }

        /// <summary>Запускает Word.</summary>
        public static object OpenWorkbook()
        {
            return new Application();
        }

        /// <summary>
        /// Создаёт документ по шаблону: printTypeCode - путь шаблона относительно папки шаблонов,
        /// templatePath, если задан, используется вместо него. Null, если шаблона нет.
        /// </summary>
        public static object GetDoc(string printTypeCode, ref object app, string templatePath = null, bool visible = false)
        {
            Application word = app as Application;
            if (word == null)
            {
                word = new Application();
                app = word;
            }
            word.Visible = visible;
            string path = Path.Combine(ClientOptionManager.TemplatesFolder,
                (templatePath ?? printTypeCode).Replace('\\', Path.DirectorySeparatorChar));
            return File.Exists(path) ? word.Documents.Add(path) : null;
        }

        /// <summary>
        /// Добавляет таблицу на место закладки (или в конец документа, если закладки нет);
        /// borders - 1, чтобы рисовать границы; autoFit - по ширине текста, иначе по ширине окна.
        /// </summary>
        public static object AddTable(object app, object doc, int rowCount, int columnCount, int borders, string bookmarkName, bool autoFit)
        {
            Document document = doc as Document;
            if (document == null)
            {
                return null;
            }
            Range range = document.Bookmarks.Exists(bookmarkName)
                ? document.Bookmarks[bookmarkName].Range
                : document.Content;
            Table table = document.Tables.Add(range, rowCount, columnCount);
            table.Borders.Enable = borders;
            table.AutoFitBehavior(autoFit ? WdAutoFitBehavior.wdAutoFitContent : WdAutoFitBehavior.wdAutoFitWindow);
            return table;
        }

        /// <summary>Записывает текст в ячейку таблицы (строка и столбец с 1).</summary>
        public static void SetCell(object table, int row, int column, string text)
        {
            Table wordTable = table as Table;
            if (wordTable != null)
            {
                wordTable.Cell(row, column).Range.Text = text ?? string.Empty;
            }
        }

        /// <summary>Записывает значение на место закладки; закладки, которой нет в шаблоне, пропускает.</summary>
        public static void SetTemplate(object doc, object app, string field, string value)
        {
            Document document = doc as Document;
            if (document != null && document.Bookmarks.Exists(field))
            {
                document.Bookmarks[field].Range.Text = value ?? string.Empty;
            }
        }

        /// <summary>Вставляет картинку (QR-код) на место закладки; размеры задаются, если указаны.</summary>
        public static void SetTemplateQRCode(object doc, object app, string field, Bitmap image, int? height, int? width)
        {
            Document document = doc as Document;
            if (document == null || image == null || !document.Bookmarks.Exists(field))
            {
                return;
            }
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            try
            {
                image.Save(file, ImageFormat.Png);
                InlineShape shape = document.Bookmarks[field].Range.InlineShapes.AddPicture(file);
                if (height.HasValue)
                {
                    shape.Height = height.Value;
                }
                if (width.HasValue)
                {
                    shape.Width = width.Value;
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Сохраняет документ (или все документы Word) в папку печати и закрывает Word.
        /// Возвращает путь последнего сохранённого файла.
        /// </summary>
        public static string ReleaseWord(object app, object doc = null)
        {
            Application word = app as Application;
            List<Document> documents = doc is Document
                ? new List<Document> { (Document)doc }
                : word != null ? word.Documents.ToList() : new List<Document>();
            string path = null;
            foreach (Document document in documents)
            {
                path = NewPrintFile(document.Name, ".htm");
                document.SaveAs2(path);
                document.Close();
            }
            if (word != null)
            {
                word.Quit();
            }
            return path;
        }

        /// <summary>Новый файл в папке печати: имя, дата и время сохранения.</summary>
        private static string NewPrintFile(string name, string extension)
        {
            Directory.CreateDirectory(ClientOptionManager.PrintFolder);
            string path = Path.Combine(ClientOptionManager.PrintFolder,
                string.Format("{0} {1:yyyy-MM-dd HH-mm-ss-fff}", name, DateTime.Now));
            string file = path + extension;
            for (int number = 2; File.Exists(file); number++)
            {
                file = path + " (" + number + ")" + extension;
            }
            return file;
        }
    }
}
