/*
 * Tests the SMEV answer waiting form against stored questions: each test saves SMEVQuestion rows,
 * passes their ids to the form, shows it modally, then checks the dialog result and the messages
 * collected by the shared Database fixture. The last test checks that the helper neither refreshes
 * nor shows messages for an empty list, a zero id or a null id.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.UI.GISGMP.Helpers;
using IS.DaldeNia.UI.GISGMP.WinForms;
using Xunit;

namespace GISGMP.Tests
{
    public class WaitForSmevAnswerTests : IClassFixture<Database>
    {
        private readonly Database _db;

        public WaitForSmevAnswerTests(Database db)
        {
            _db = db;
            // The fixture is shared by every test in the class, so clearing here keeps one test's
            // messages out of another's assertions.
            _db.Messages.Clear();
        }

        private long Question(bool answered, string shortText)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var question = unitOfWork.Add(new SMEVQuestion { Kind = "ГИС ГМП Платежи(Период)", Inspector_Id = 1, IsGotResult = answered, ShortResultText = shortText });
                unitOfWork.SaveChanges();
                // The id is read after SaveChanges, once the row is stored.
                return question.Id;
            }
        }

        [Fact]
        public void AnsweredQuestionsCloseWithOkAndShowTheirShortResults()
        {
            var ids = new List<long> { Question(true, "Загружено 2 платежа"), Question(true, "Загружено 1 квитирование") };

            var result = new WaitForSmevAnswerProgressForm(ids, 50, 5000).ShowDialog();

            Assert.Equal(DialogResult.OK, result);
            // Both short texts arrive in one message, each followed by a newline.
            Assert.Equal(new[] { "Получен ответ от СМЭВ3: Загружено 2 платежа\nЗагружено 1 квитирование\n" }, _db.Messages.ToArray());
        }

        [Fact]
        public void AnUnansweredQuestionKeepsWaitingUntilTheUserGivesUp()
        {
            var ids = new List<long> { Question(true, "Ответ"), Question(false, null) };
            _db.Answer = MessageBoxResult.No;

            var result = new WaitForSmevAnswerProgressForm(ids, 50, 200).ShowDialog();

            // Answer goes back to OK before the assertions, which could throw and skip this line.
            _db.Answer = MessageBoxResult.OK;
            Assert.Equal(DialogResult.No, result);
            Assert.Equal(new[] { "Ответ СМЭВ3 ещё не получен: Попробовать ещё раз?" }, _db.Messages.ToArray());
        }

        [Fact]
        public void TheHelperShowsNoFormForAnEmptyListOrZeroIds()
        {
            bool refreshed = false;

            GISGMPLoadWinFormHelper.ShowFormAndRefresh(new List<long>(), () => refreshed = true);
            GISGMPLoadWinFormHelper.ShowFormAndRefresh(0, () => refreshed = true);
            GISGMPLoadWinFormHelper.ShowFormAndRefresh((long?)null, () => refreshed = true);

            Assert.False(refreshed);
            Assert.Empty(_db.Messages);
        }
    }
}
