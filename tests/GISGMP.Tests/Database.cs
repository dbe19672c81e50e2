using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GISGMP.Tests
{
    /// <summary>A new database file for each test class, the seeded user signed in, and the messages the program shows.</summary>
    public class Database : IDisposable
    {
        public readonly List<string> Messages = new List<string>();

        /// <summary>What the test answers to the next message box.</summary>
        public MessageBoxResult Answer = MessageBoxResult.OK;

        public Database()
        {
            UnitOfWork.DatabaseFile = Path.Combine(Path.GetTempPath(), "gisgmp-test-" + Guid.NewGuid().ToString("N") + ".db");
            Current.Fill(1);
            MdiManager.MessageHandler = (text, caption, button, image) =>
            {
                Messages.Add(caption + ": " + text);
                return Answer;
            };
        }

        public virtual void Dispose()
        {
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(UnitOfWork.DatabaseFile) + "*"))
            {
                File.Delete(file);
            }
        }
    }
}
