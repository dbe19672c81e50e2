/*
 * Lists the GIS GMP refunds of one person in a grid and builds the toolbar for them. The toolbar
 * holds edit, delete, view and refresh commands, a colour legend group, and a refund history
 * button that appears only when a version check passes. Edit and delete first require a selected
 * row and an inspectorate rights check. Edit, delete and the history form's callback each reload
 * the whole list afterwards. RefreshCollection stays inert until the constructor has stored the
 * person, and the constructor then loads the list once.
 */
using System;
using System.Drawing;
using System.Windows;
using IS.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using IS.DaldeNia.UI.GISGMP.Helpers;
using IS.DaldeNia.UI.GISGMP.Views;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPRefundDataViewModelControl : AbstractDataViewModel<GISGMPRefundView, GISGMPRefundViewDAO, IGISGMPRefundDataView>
    {
        /// <summary>
        /// Its Id is the key for loading the list and for opening the refund history.
        /// </summary>
        private PersonView _person;
        /// <summary>
        /// Becomes true only after _person is assigned; RefreshCollection does nothing while it is
        /// false, because loading needs _person.Id.
        /// </summary>
        private bool _initialized;
        #region MyCommands

        /// <summary>
        /// Unlike the command properties below, this group is a single instance kept for the life
        /// of the view model. CreateToolBar must therefore clear its children before adding them
        /// again.
        /// </summary>
        private MyGroupCommand ColorGroupCommand;

        #endregion

        public GISGMPRefundDataViewModelControl(IGISGMPRefundDataView view, PersonView person)
            : base(view)
        {
            // The group has an empty caption and shows only the palette icon; its children are the
            // colour legend entries.
            ColorGroupCommand = new MyGroupCommand
            {
                Caption = "",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
            };
            // The order matters here: the person is stored before the flag is set, and only then
            // is the list loaded.
            _person = person;
            _initialized = true;
            RefreshCollection();
        }

        /// <summary>
        /// Формирование панели инструментов
        /// </summary>
        protected override void CreateToolBar()
        {
            // Existing bars are removed first, so calling this method again does not stack
            // duplicate toolbars.
            Bars.Clear();
            BarModel barModel = new BarModel();
            Bars.Add(barModel);

            barModel.Commands.Add(EditGISGMPRefundCommand);
            barModel.Commands.Add(DeleteRefundCommand);
            barModel.Commands.Add(ShowRefundCommand);
            barModel.Commands.Add(RefreshCommand);
            barModel.Commands.Add(ColorGroupCommand);

            // The group persists across calls, so its old legend entries are cleared before they
            // are re-added; otherwise they would repeat.
            ColorGroupCommand.Commands.Clear();
            ColorGroupCommand.Commands.Add(HasGISGMPCharge);
            ColorGroupCommand.Commands.Add(YellowColorCommand);
            ColorGroupCommand.Commands.Add(LightGrayColorCommand);

            // The history button is added only when the helper accepts Current.VersionGISGMP;
            // otherwise it does not appear.
            if (GISGMPHelper.VersionCheckingForNewChangeScheme(Current.VersionGISGMP))
                barModel.Commands.Add(RefundHistoryCommand);
        }

        #region Commands

        /// <summary>
        /// Команда - Редактирование возвратов
        /// </summary>
        MyCommand EditGISGMPRefundCommand => new MyCommand(EditGISGMPRefund, UserHasRights<GISGMPRefund>("UP"))
        {
            Caption = "Редактирование возврата",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/replace2_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/replace2_16.png"),
        };

        /// <summary>
        /// Like the other expression-bodied commands, each access builds a new command. It is
        /// enabled by the user's "DL" right on GISGMPRefund.
        /// </summary>
        MyCommand DeleteRefundCommand => new MyCommand(DeleteGISGMPRefund, UserHasRights<GISGMPRefund>("DL"))
        {
            Caption = "Удалить возврат",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/delete2_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/delete2_16.png"),
        };

        /// <summary>
        /// Viewing needs no right, so this command is created always enabled.
        /// </summary>
        MyCommand ShowRefundCommand => new MyCommand(ShowRefund, true)
        {
            Caption = "Просмотр",
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/form_green_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/form_green_16.png"),
        };

        /// <summary>
        /// The legend entries carry a colour and no action. This one takes its colour from
        /// Options.HasGISGMPCharge instead of a fixed Color.
        /// </summary>
        MyParentCommand HasGISGMPCharge => new MyParentCommand(MyParentCommandType.Color, null , Options.HasGISGMPCharge)
        {
            Caption = "- Отправлено в ГИС ГМП",
        };

        MyParentCommand YellowColorCommand => new MyParentCommand(MyParentCommandType.Color, null, Color.Yellow)
        {
            Caption = "- Изменено и не отправлено в ГИС ГМП",
        };

        MyParentCommand LightGrayColorCommand => new MyParentCommand(MyParentCommandType.Color, null , Color.LightGray)
        {
            Caption = "- Аннулировано и отправлено в ГИС ГМП",
        };

        MyParentCommand WhiteColorCommand => new MyParentCommand(MyParentCommandType.Color, null, Color.White)
        {
            Caption = "- Не отправлено в ГИС ГМП",
        };

        /// <summary>
        /// This is the only parent command that has an action; it opens the history form for the
        /// current person.
        /// </summary>
        MyParentCommand RefundHistoryCommand => new MyParentCommand(MyParentCommandType.Default, new Action(RefundHistory), true)
        {
            LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/history_32.png"),
            SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/history_16.png"),
            Caption = "История возвратов ГИС ГМП",
        };

        #endregion

        /// <summary>
        /// Reloads the person's refunds from the client into DataCollection, passing item through
        /// to CollectionHelper.Refresh. It does nothing until construction has set _person.
        /// </summary>
        protected override void RefreshCollection(GISGMPRefundView item)
        {
            if(_initialized)
                CollectionHelper.Refresh(DataCollection, Client.GetByPersonNumber(_person.Id), item, true);
        }

        /// <summary>
        /// Requires a selected row and a rights check against the current inspectorate and IsMain.
        /// It opens the edit form on the freshly loaded refund entity, then reloads the list.
        /// </summary>
        private void EditGISGMPRefund()
        {
            if (SelectedItem != null)
            {
                if (GISGMPHelper.CheckCanRights(SelectedItem.Inspectorate_Id, Current.Inspectorate_Id, Current.IsMain))
                {
                    _view.GISGMPRefundEditForm.Execute(ExecuteType.Edit,
                                                     GetDAO<GISGMPRefundDAO>().GetById(SelectedItem.Id));
                    RefreshCollection();
                }
                else
                    _view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.",
                                      MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
                _view.ShowMessage("Не выбрана запись", MessageBoxButton.OK,
                    MessageBoxImage.Information);
        }

        /// <summary>
        /// Uses the same selection and inspectorate checks as edit. It then deletes the row and
        /// commits at once through the refund DAO, and reloads the list.
        /// </summary>
        private void DeleteGISGMPRefund()
        {
            if (SelectedItem != null)
            {
                if (GISGMPHelper.CheckCanRights(SelectedItem.Inspectorate_Id, Current.Inspectorate_Id, Current.IsMain))
                {
                    var refundDAO = GetDAO<GISGMPRefundDAO>();
                    // Only Id is set on this new GISGMPRefund; it is passed to DeleteAndCommit in
                    // place of a loaded entity.
                    GISGMPRefund exemption = new GISGMPRefund();
                    exemption.Id = SelectedItem.Id;
                    refundDAO.DeleteAndCommit(exemption);
                    RefreshCollection();
                }
                else
                    _view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.",
                                      MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
                _view.ShowMessage("Не выбрана запись", MessageBoxButton.OK, 
                    MessageBoxImage.Information);
        }

        /// <summary>
        /// Opens the refund read-only with no rights check. Without a selected row it does nothing
        /// and shows no message.
        /// </summary>
        private void ShowRefund()
        {
            if (SelectedItem != null)
            {
                _view.GISGMPRefundEditForm.Execute(ExecuteType.View,
                                                 GetDAO<GISGMPRefundDAO>().GetById(SelectedItem.Id));
            }
        }

        /// <summary>
        /// A double-click only views the row and never opens it for editing.
        /// </summary>
        public override void DataGridDoubleClick()
        {
            ShowRefund();
        }

        /// <summary>
        /// The history form is opened in view mode for the person. Its callback cl reloads this
        /// list.
        /// </summary>
        private void RefundHistory()
        {
            _view.GISGMPSentRefundHistoryDataWinForm.Execute(DataFormExecuteType.View, cl, _person.Id);
        }

        /// <summary>
        /// The passed item is ignored; the whole list of the person's refunds is reloaded.
        /// </summary>
        private void cl(GISGMPSentRefundView item)
        {
            RefreshCollection();
        }
    }
}
