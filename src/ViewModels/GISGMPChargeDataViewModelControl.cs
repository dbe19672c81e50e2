/*
 * Manages one person's GIS GMP charges. The list is loaded by the person's number. Toolbar
 * commands send, resend or annul charges, ask SMEV for payments and quittance status, quittance a
 * charge without payment or cancel a quittance, and make a known payment from a charge. Most
 * actions use the selected row, but payment and status loading switch to the checked rows once any
 * row is checked. Each action opens its own UnitOfWork, calls SMEVAgent or a BLL class, and
 * reloads the list or one row. Loading waits for _initialized, which the constructor sets after
 * storing the person; the toolbar varies with region code and the cached GIS GMP version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.GISGMP.Views;
using IS.DaldeNia.UI.Common.ViewModels.Controls;
using System.Windows;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.SMEV;
using System.Globalization;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.BLL.Common;
using IS.DaldeNia.Core.Data.Domain.GISGMP;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.DAL.Common;
using System.Drawing;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.Core.Data.Domain.EPGU;
using IS.Core.Data;
using IS.DaldeNia.BLL.NSI;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
	public partial class GISGMPChargeDataViewModelControl : IS.DaldeNia.UI.Common.ViewModels.AbstractDataViewModel<IS.DaldeNia.Core.Data.GISGMPChargeView, IS.DaldeNia.DAL.GISGMP.GISGMPChargeViewDAO, IS.DaldeNia.UI.GISGMP.Views.IGISGMPChargDataView>
	{
		/// <summary>
		/// Person whose charges are shown. RefreshCollection loads the list by its Number, and
		/// ChargeForOperation puts its Id into each new charge. It is set once, in the constructor.
		/// </summary>
		private IS.DaldeNia.Core.Data.PersonView _person;

		private System.Action _refreshAction;

		/// <summary>
		/// Status text that CheckNotPayed treats as paid: a row carrying it is not checked even
		/// when its UsedAmount is zero.
		/// </summary>
		private const string _quittedText = GISGMPQuittanceStatusConsts.Quittanced;

		/// <summary>
		/// The group commands are built once in the constructor and reused. CreateToolBar clears
		/// and refills their Commands on every rebuild, so each group holds only the entries chosen
		/// for the current region and version.
		/// </summary>
		private IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand ColorGroupCommand;

		private IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand GISGMPGroupCommand;

		private IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand LoadChargeGroupCommand;

		private IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand CheckChargesGroupCommand;

		private IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand AddChargesGroupCommand;

		private IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand CheckGroupCommand;

		/// <summary>
		/// Stays false until the constructor has stored _person. RefreshCollection does nothing
		/// while it is false, so a refresh requested before the constructor body ends cannot read a
		/// null _person.
		/// </summary>
		private bool _initialized;

		/// <summary>
		/// Cached GIS GMP version, read from region option 221 by GisGmpVersion; it is empty until
		/// the first read.
		/// </summary>
		private string _gisGmpVersion;

		/// <summary>
		/// The four colour legend entries are Filter-type parent commands that differ only in the
		/// value they carry (an Options value or a System.Drawing.Color) and in their caption. Like
		/// every command property here, the getter builds a new instance on each read.
		/// </summary>
		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand HasGISGMPCharge
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Filter, null, IS.DaldeNia.Platform.DAL.Common.Options.HasGISGMPCharge) { Caption = "- Отправлено в ГИС ГМП" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand YellowColorCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Filter, null, System.Drawing.Color.Yellow) { Caption = "- Изменено и не отправлено в ГИС ГМП" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand LightGrayColorCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Filter, null, System.Drawing.Color.LightGray) { Caption = "- Аннулировано и отправлено в ГИС ГМП" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand WhiteColorCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Filter, null, System.Drawing.Color.White) { Caption = "- Не отправлено в ГИС ГМП" };
			}
		}

		/// <summary>
		/// Each MyCommand getter wraps one handler and passes the result of UserHasRights for the
		/// "IN" right on GISGMPCharge; only CancellationCommand checks "UP" instead. CreateToolBar
		/// reads each property once per rebuild.
		/// </summary>
		private IS.DaldeNia.UI.Common.ViewModels.MyCommand RequestQuittanceChargeStatusCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(RequestGISGMPQuittanceChargeStatus, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Загрузить статус квитирования" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand QuittanceWithoutPaymentCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(QuittanceWithoutPayment, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Принудительное квитирование без платежей" };
			}
		}


		private IS.DaldeNia.UI.Common.ViewModels.MyCommand ReSendChargeCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(ReSendCharge, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Переотправить начисление" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand CreatePaymentByGISGMPChargeCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(CreatePaymentByGISGMPCharge, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Создать платеж по начислению" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand CancelQuittanceCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(CancelQuittance, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Отмена квитирования" };
			}
		}

		/// <summary>
		/// Asks GIS GMP to cancel the quittance of the selected charge. The stored quittances for
		/// the UIN choose the prompt wording and supply the payment identifiers to send. After a
		/// successful send, each quittance's annulment record gets Annulment set to false. The row
		/// is reloaded through RefreshCollectionById whether the user confirmed, declined or the
		/// send failed.
		/// </summary>
		private void CancelQuittance()
		{
			if (this.SelectedItem != null)
			{
				// All four conditions must hold: the row has a UIN, it has been sent, and its
				// quittance status text is non-empty and not NotQuittanced. For example, a sent
				// row with a UIN but an empty status text fails the check and only gets the
				// message below.
				if (!string.IsNullOrWhiteSpace(this.SelectedItem.BillSupplierBillID) && this.SelectedItem.IsSended && !string.IsNullOrEmpty(this.SelectedItem.QuittanceStatusText) && this.SelectedItem.QuittanceStatusText != GISGMPQuittanceStatusConsts.NotQuittanced)
				{
					using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
					{
						IS.DaldeNia.DAL.GISGMP.GISGMPQuittanceDAO quittanceDAO = new IS.DaldeNia.DAL.GISGMP.GISGMPQuittanceDAO(unitOfWork);
						// Quittances stored for this UIN; they drive the prompt, the identifier
						// list sent and the records updated afterwards.
						System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPQuittance> quittances = quittanceDAO.GetPaymentIdentifireByCharge(this.SelectedItem.BillSupplierBillID);
						string message = "Отправить запрос отмены квитирования";
						// Only the first quittance is inspected to choose the wording; with none
						// stored the cancellation is asked for as one without payment.
						if (string.IsNullOrWhiteSpace(quittances.FirstOrDefault()?.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier) || quittances[0].PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier == "Сквитировано без платежа")
						{
							message += " без платежа";
						}
						// Nothing is sent or saved unless the user answers Yes; the UnitOfWork is
						// disposed either way.
						if (base._view.ShowMessage(message + "?", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
						{
							try
							{
								// Identifiers of entries marked as quittanced without payment are
								// left out. With two quittances, one so marked and one with
								// identifier X, the request carries only X; if every entry is so
								// marked, an empty array is sent.
								new IS.DaldeNia.DAL.SMEV.SMEVAgent().SendAnnulmentQuittance(this.SelectedItem.BillSupplierBillID, (from x in quittances.Where((IS.DaldeNia.Core.Data.GISGMPQuittance x) => x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier != "Сквитировано без платежа").ToList()
								select x.PaymentIdentificationDataPaymentIdentificationDataTypeSystemIdentifier).ToArray<string>());
								// The local records are touched only after the request went out,
								// so a failed send leaves them unchanged. Each record is looked up
								// by its SupplierBillID and saved one at a time. An exception part
								// way through reaches the catch below with the earlier
								// SaveChangesWithoutCheck calls already done.
								foreach (IS.DaldeNia.Core.Data.GISGMPQuittance quittance in quittances)
								{
									quittanceDAO.GetQuittanceForAnnulment(quittance.SupplierBillID).Annulment = false;
									unitOfWork.SaveChangesWithoutCheck();
								}
								base._view.ShowMessage("Запрос отмены квитирования отправлен. Ожидайте подтверждение.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
							}
							catch (System.Exception ex)
							{
								// Send and save errors are shown instead of thrown, so the row
								// refresh below still runs.
								base._view.ShowMessage("Ошибка отправки квитирования. " + ex.GetFullMessage(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
							}
						}
					}
					this.RefreshCollectionById(this.SelectedItem);
					return;
				}
				base._view.ShowMessage("Отсутствует УИН или начисление не отправлено в ГИС ГМП или начисление не сквитировано.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
				return;
			}
			base._view.ShowMessage("Не выбрано начисление для квитирования.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand CancellationCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(Cancellation, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("UP")) { Caption = "Аннулировать" };
			}
		}

		/// <summary>
		/// Creates a SMEV agent only after CheckServiceVersion succeeds. On failure it throws
		/// ApplicationException with the check's ResultText, so the caller stops before doing any
		/// work.
		/// </summary>
		private SMEVAgent GetSmevAgent()
		{
			SMEVAgent smevAgent = new SMEVAgent();
			IS.DaldeNia.Core.Data.SMEVQuestion smevQuestion = new IS.DaldeNia.Core.Data.SMEVQuestion();
			if (!smevAgent.CheckServiceVersion(ref smevQuestion))
			{
				throw new System.ApplicationException(smevQuestion.ResultText);
			}
			return smevAgent;
		}

		/// <summary>
		/// Annuls the selected charge and resends it. GISGMPChargeCommand makes the annulment by
		/// charge Id. On success the charge is reloaded in this method's UnitOfWork and sent with
		/// AddCharge; otherwise the returned description is shown. Any exception is wrapped with
		/// the charge Id and rethrown, which also skips the list reload, and the wait cursor is
		/// restored in every case.
		/// </summary>
		private void Cancellation()
		{
			if (this.SelectedItem == null)
			{
				return;
			}
			try
			{
				IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
				// The service version is checked before the UnitOfWork is opened or the
				// cancellation is asked for, so a failed check changes nothing.
				SMEVAgent smevAgent = this.GetSmevAgent();
				using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
				{
					try
					{
                        string description;
                        if (new GISGMPChargeCommand().GISGMPChargeCancellation(this.SelectedItem.Id, out description))
                        {
							IS.DaldeNia.Core.Data.GISGMPCharge charge = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetById(this.SelectedItem.Id);
							IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL epguBll = new IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL(IS.DaldeNia.Platform.DAL.Common.Current.UserRights, unitOfWork);
							IS.DaldeNia.Core.Data.EPGUStatementView statement = epguBll.GetByPguId(charge.PguId);
							// The linked EPGU statement, found by the charge's PguId, decides the
							// callback. When CheckEndStatus reports a final status, AddCharge gets
							// null; otherwise it gets SetStatusWaitForPayment as a
							// CreateEpguStatus8WithSend delegate. ReSendCharge and
							// SendGISGMPCharge use the same rule.
							bool statusSendFinal = epguBll.CheckEndStatus(statement, IS.DaldeNia.Platform.DAL.Common.Current.RegionCode, false);
							if (!smevAgent.AddCharge(charge, statusSendFinal ? null : new IS.DaldeNia.Platform.Common.Delegates.CreateEpguStatus8WithSend(IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO.SetStatusWaitForPayment)))
							{
								// A false result from AddCharge only produces this notice; it is
								// not treated as an error.
								IS.DaldeNia.UI.Common.MdiManager.ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано.\r\nДля проверки статуса обработки повторно нажмите кнопку 'Отправить начисление'.", "Отправка начисления", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
							}
						}
						else
						{                            
                            IS.DaldeNia.UI.Common.MdiManager.ShowMessage(description, "Аннулирование начисления", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
						}
					}
					catch (System.Exception innerException)
					{
						throw new System.ApplicationException("Ошибка при отравке начисления №" + this.SelectedItem.Id.ToString(), innerException);
					}
				}
				this.RefreshCollection(null);
			}
			finally
			{
				IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
			}
		}

		/// <summary>
		/// Creates a known payment from the selected charge. This is allowed only when
		/// QuittanceStatus or BillStatus equals 0, and a null status counts as not zero. The charge
		/// is read through the view model's own DAO, while the new payment is created and saved in
		/// a separate UnitOfWork. With nothing selected the method returns silently.
		/// </summary>
		private void CreatePaymentByGISGMPCharge()
		{
			if (this.SelectedItem == null)
			{
				return;
			}
			if ((this.SelectedItem.QuittanceStatus != null && this.SelectedItem.QuittanceStatus == 0) || (this.SelectedItem.BillStatus != null && this.SelectedItem.BillStatus == 0))
			{
				IS.DaldeNia.Core.Data.GISGMPCharge charge = this.GetDAO<IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO>().GetById(this.SelectedItem.Id);
				using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
				{
					IS.DaldeNia.DAL.Payment.KnownPaymentDAO knownPaymentDAO = new IS.DaldeNia.DAL.Payment.KnownPaymentDAO(unitOfWork);
					IS.DaldeNia.Platform.Core.Data.KnownPayment knownPayment = knownPaymentDAO.Create();
					knownPayment.Inspectorate_Id = IS.DaldeNia.Platform.DAL.Common.Current.Inspectorate_Id;
					knownPayment.KBK = charge.KBK;
					// When a residue is known, the sum is Money minus DutyResidueSum: Money 2000
					// with DutyResidueSum 500 gives 1500. With no residue the full 2000 is used.
					knownPayment.MoneySum = charge.DutyResidueSum.HasValue ? (charge.Money - charge.DutyResidueSum.Value) : charge.Money;
					// A blank OKATO code leaves the payment's OKATO unset. Otherwise the first
					// OKATO whose Code matches is used, or null when none matches.
					if (!string.IsNullOrWhiteSpace(charge.OKATO))
					{
						knownPayment.OKATO = new IS.DaldeNia.Platform.DAL.Common.OkatoDAO(unitOfWork).GetAll().Where((IS.DaldeNia.Platform.Core.Data.OKATO x) => x.Code == charge.OKATO).FirstOrDefault<IS.DaldeNia.Platform.Core.Data.OKATO>();
					}
                    // Fixed group and document type ids; group 3 is also the payment group
                    // ChargeForOperation filters on.
                    knownPayment.PaymentGroup_Id = 3L;
					knownPayment.Person_Id = charge.Person_Id;
					knownPayment.PaymentDocumentType_Id = 2L;
					knownPayment.PresentationDate = System.DateTime.Now;
					knownPayment.PaymentDate = System.DateTime.Now;
					// The number comes from DomainObject.GetNumber for the current region,
					// inspectorate and workplace codes with a final argument of 1, and is stored
					// as text.
					knownPayment.Number = IS.DaldeNia.Platform.Core.Data.DomainObject.GetNumber(IS.DaldeNia.Platform.DAL.Common.Current.RegionCode, IS.DaldeNia.Platform.DAL.Common.Current.InspectorateCode, IS.DaldeNia.Platform.DAL.Common.Current.WorkplaceCode, 1).ToString();
					knownPayment.Purpose = charge.BudgetIndexPurpose;
					unitOfWork.SaveChanges();
					base._view.ShowMessage("Платеж по начислению ГИС ГМП успешно создан", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
				}
				return;
			}
			base._view.ShowMessage("Ошибка при создании платежа. Перед созданием платежа необходимо отправить начисление в ГИС ГМП и загрузить статус квитирования.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Loads quittance status through SMEVAgent.RequestChargeQuittanceStatus. With no row
		/// checked and a row selected, only the selected charge is asked for. Otherwise every
		/// checked row that is still valid is asked for, and a summary is shown. In both paths the
		/// first result string becomes QuittanceStatus and the second becomes DutyResidueSum,
		/// parsed with the invariant culture: "1" and "150.50" store 1 and 150.50.
		/// </summary>
		private void RequestGISGMPQuittanceChargeStatus()
		{
			if (this.DataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.GISGMPChargeView>().Count((IS.DaldeNia.Core.Data.GISGMPChargeView x) => x.IsChecked) == 0 && this.SelectedItem != null)
			{
				try
				{
					IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
					SMEVAgent smevAgent = new SMEVAgent();
					using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
					{
						try
						{
							IS.DaldeNia.Core.Data.GISGMPCharge charge = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetById(this.SelectedItem.Id);
							System.Collections.Generic.List<string> result = smevAgent.RequestChargeQuittanceStatus(charge);
							// Each value is written only when present. A one-element result
							// updates the status and keeps the old residue, and an empty result
							// saves the charge unchanged.
							if (result.Count > 0)
							{
								// byte.Parse throws on text that is not a whole number from 0 to
								// 255; the exception is wrapped with the charge number below.
								charge.QuittanceStatus = byte.Parse(result[0]);
							}
							if (result.Count > 1)
							{
								charge.DutyResidueSum = decimal.Parse(result[1], System.Globalization.CultureInfo.InvariantCulture);
							}
							unitOfWork.SaveChanges();
						}
						catch (System.Exception innerException)
						{
							throw new System.ApplicationException("Ошибка при загрузке статуса квитирования начисления №" + this.SelectedItem.Id.ToString(), innerException);
						}
					}
					// The single-row path reloads through the override with null, while the batch
					// path below calls the base class's parameterless RefreshCollection.
					this.RefreshCollection(null);
				}
				finally
				{
					IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
				}
				return;
			}
			// Batch path: processedCount counts the checked rows that were asked for, checkedCount
			// counts all checked rows, and their difference is reported as expired.
			int processedCount = 0;
			int checkedCount = this.DataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.GISGMPChargeView>().Count((IS.DaldeNia.Core.Data.GISGMPChargeView x) => x.IsChecked);
			System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPChargeView> charges = this.DataCollection.SourceCollection as System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPChargeView>;
			foreach (IS.DaldeNia.Core.Data.GISGMPChargeView current in charges)
			{
				// A row counts as valid when BillValidUntil is null or later than today, so a row
				// valid until today is skipped. With 5 checked rows of which 2 have expired, the
				// summary reads 5, 3 and 2.
				if (current.IsChecked && (current.BillValidUntil > System.DateTime.Now.Date || current.BillValidUntil == null))
				{
					try
					{
						IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
						SMEVAgent smevAgent = new SMEVAgent();
						using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
						{
							try
							{
								IS.DaldeNia.Core.Data.GISGMPCharge charge = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetById(current.Id);
								System.Collections.Generic.List<string> result = smevAgent.RequestChargeQuittanceStatus(charge);
								if (result.Count > 0)
								{
									charge.QuittanceStatus = byte.Parse(result[0]);
								}
								if (result.Count > 1)
								{
									charge.DutyResidueSum = decimal.Parse(result[1], System.Globalization.CultureInfo.InvariantCulture);
								}
								unitOfWork.SaveChanges();
							}
							catch (System.Exception innerException)
							{
								// An exception here leaves the loop, so later rows are not asked
								// for and neither the refresh nor the summary runs.
								throw new System.ApplicationException("Ошибка при загрузке статуса квитирования начисления №" + current.Id.ToString(), innerException);
							}
						}
					}
					finally
					{
						IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
						processedCount++;
					}
				}
			}
			base.RefreshCollection();
			base._view.ShowMessage(string.Format("Запрошены статусы квитирования для {0} начислений\r\nОбработано начислений: {1}\r\nНе обработано начислений (прошел срок действия): {2} ", new object[]
			{
				checkedCount,
				processedCount,
				checkedCount - processedCount
			}), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
		}

		/// <summary>
		/// Reloads the whole list for _person from Client.GetByPersonNumber and passes item and
		/// true to CollectionHelper.Refresh. Before _initialized is set it does nothing.
		/// </summary>
		protected override void RefreshCollection(GISGMPChargeView item)
		{
			if (_initialized)
			{
				CollectionHelper.Refresh(DataCollection, Client.GetByPersonNumber(_person.Number), item, true);
			}
		}

		/// <summary>
		/// Deletion goes to the base flow only when GISGMPHelper.CheckCanRights accepts the row's
		/// inspectorate against the current one and the IsMain flag; otherwise only a message is
		/// shown.
		/// </summary>
		protected override void AskAndDelete()
		{
			if (IS.Core.Data.GISGMPHelper.CheckCanRights(SelectedItem.Inspectorate_Id, Current.Inspectorate_Id, Current.IsMain))
			{
				base.AskAndDelete();
			}
			else
			{
				_view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
			}
		}

		protected override void Edit()
		{
			if (IS.Core.Data.GISGMPHelper.CheckCanRights(SelectedItem.Inspectorate_Id, Current.Inspectorate_Id, Current.IsMain))
			{
				// Editing is also blocked when the configured GisGmpVersion uses the new change
				// scheme but the row's BillVersion does not. If the configured version is old,
				// rows of any version can be edited.
				if(IS.Core.Data.GISGMPHelper.VersionCheckingForNewChangeScheme(GisGmpVersion) &&
					!IS.Core.Data.GISGMPHelper.VersionCheckingForNewChangeScheme(SelectedItem.BillVersion))
				{
					_view.ShowMessage("Нельзя редактировать начисления созданные в старой версии ГИС ГМП.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
					return;
				}
				base.Edit();				
			}
			else
			{
				_view.ShowMessage("Редактирование и удаление записей других инспекций запрещено.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
			}
		}

		/// <summary>
		/// Reloads one row by Id from Client and replaces it in DataCollection. It then raises the
		/// parent refresh and the collection-refreshed notifications, in that order. A null item
		/// does nothing.
		/// </summary>
		protected override void RefreshCollectionById(DomainObject item)
		{
			if (item != null)
			{
				IS.DaldeNia.Core.Data.GISGMPChargeView charge = Client.GetById(item.Id);
				CollectionHelper.RefreshItem(DataCollection, charge);
				base.OnRefreshParent();
				base.OnCollectionRefreshed();
			}
		}

		public string GisGmpVersion
		{
			get
			{
				// The check is IsNullOrEmpty, so a stored empty value is read again on every
				// access instead of being cached.
				if (string.IsNullOrEmpty(_gisGmpVersion))
				{
					_gisGmpVersion = GetDAO<IS.DaldeNia.DAL.Common.RegionOptionDAO>().Get(221L).ValueData;
				}
				return _gisGmpVersion;
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand QuittanceCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(Quittance, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Квитировать" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand SendGISGMPChargeCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(SendGISGMPCharge, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Отправить все начисления", LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/exportmany_32.png"), SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/exportmany_32.png") };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand SendOneGISGMPChargeCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(SendOneGISGMPCharge, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Отправить начисление", LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/export_32.png"), SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/export_32.png") };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand LoadOneGISGMPChargeCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(LoadGISGMPCharge, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Загрузить начисления по выбранному лицу" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand LoadGISGMPPaymentByChargeCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(LoadGISGMPPaymentByCharge, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Загрузить платежи и квитанции по выбранному начислению" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand LoadGISGMPChargeStatusCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(LoadGISGMPChargeStatus, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Загрузить статус начисления по выбранному начислению" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargeRegistrationCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargeRegistration, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по регистрации" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargeDeregistrationCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargeDeregistration, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по снятию с учета" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargeDeregistrationWriteoffCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargeDeregistrationWriteoff, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по снятию с учета с типом списание" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargeIssueUTMCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargeIssueUTM, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по выдаче УТМ" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargeChangeUTMCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargeChangeUTM, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по замене УТМ" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargeCheckupCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargeCheckup, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по ТО" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyCommand AddChargePenaltyCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyCommand(AddChargePenalty, base.UserHasRights<IS.DaldeNia.Core.Data.GISGMPCharge>("IN")) { Caption = "Добавить начисление по оплате штрафа" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand ChargeHistoryCommand
		{
			get
			{
                return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Simple, ChargeHistory, true) { LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/history_32.png"), SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons16/history_16.png"), Caption = "История начислений ГИС ГМП" };
			}
		}

		/// <summary>
		/// The group commands are created before anything is loaded. _person and _refreshAction are
		/// stored before _initialized is set, so the single load at the end of the constructor sees
		/// the given person.
		/// </summary>
		public GISGMPChargeDataViewModelControl(IS.DaldeNia.UI.GISGMP.Views.IGISGMPChargDataView view, IS.DaldeNia.Core.Data.PersonView person, System.Action refreshAction) : base(view)
		{
			this.ColorGroupCommand = new IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand
			{
				Caption = "",
				LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png"),
				SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/palette_32.png")
			};
			this.GISGMPGroupCommand = new IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand
			{
				Caption = "ГИС ГМП",
				SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons16/document_gear_16.png"),
				LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/document_gear_32.png")
			};
			this.LoadChargeGroupCommand = new IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand
			{
				Caption = "",
				LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
				SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/import_32.png")
			};
			this.CheckChargesGroupCommand = new IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand
			{
				Caption = "",
				LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
				SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
			};
			this.AddChargesGroupCommand = new IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand
			{
				Caption = "",
				LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/add2_32.png"),
				SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons16/add2_16.png")
			};
			this.CheckGroupCommand = new IS.DaldeNia.UI.Common.ViewModels.MyGroupCommand
			{
				Caption = "",
				LargeGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons32/check2_32.png"),
				SmallGlyph = IS.DaldeNia.UI.Common.ViewModels.BarIconHelper.GetGlyph("/Images/Icons16/check2_16.png")
			};
			this._person = person;
			this._refreshAction = refreshAction;
			this._initialized = true;
			this.RefreshCollection(null);
		}

		/// <summary>
		/// Rebuilds the single bar. Region 50 gets the other-operation add command straight on the
		/// bar, with no check or add groups, and loses CreatePaymentByGISGMPCharge. Only regions
		/// 50, 2 and 26 can get the quittance status request. The cancel-quittance and quittance
		/// status entries depend on GisGmpVersion, but the annul entry depends on
		/// Current.VersionGISGMP. OnToolbarCreated runs only after every group is filled.
		/// </summary>
		protected override void CreateToolBar()
		{
			base.Bars.Clear();
			// The group objects are kept, so their sub-commands are cleared before they are added.
			foreach (var group in new[] { this.ColorGroupCommand, this.GISGMPGroupCommand, this.LoadChargeGroupCommand, this.CheckChargesGroupCommand, this.AddChargesGroupCommand })
				group.Commands.Clear();
			IS.DaldeNia.UI.Common.ViewModels.Controls.BarModel barModel = new IS.DaldeNia.UI.Common.ViewModels.Controls.BarModel();
			base.Bars.Add(barModel);
			if (IS.DaldeNia.Platform.DAL.Common.Current.RegionCode != 50)
			{
				barModel.Commands.Add(this.CheckChargesGroupCommand);
				this.CheckChargesGroupCommand.Commands.Add(this.CheckAllChargesCommand);
				this.CheckChargesGroupCommand.Commands.Add(this.CheckAllVissibleChargesCommand);
				this.CheckChargesGroupCommand.Commands.Add(this.CheckOnlyNotPayedCommand);
				this.CheckChargesGroupCommand.Commands.Add(this.UncheckAllChargesCommand);
				barModel.Commands.Add(this.AddChargesGroupCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeOtherOperationCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeRegistrationCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeDeregistrationCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeDeregistrationWriteoffCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeIssueUTMCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeChangeUTMCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargeCheckupCommand);
				this.AddChargesGroupCommand.Commands.Add(this.AddChargePenaltyCommand);
			}
			else
			{
				barModel.Commands.Add(this.AddChargeOtherOperationCommand);
			}
			// Edit, delete, view and refresh come from the base class and follow the
			// region-dependent entries in every configuration.
			barModel.Commands.Add(base.EditCommand);
			barModel.Commands.Add(base.DeleteCommand);
			barModel.Commands.Add(base.ShowCommand);
			barModel.Commands.Add(base.RefreshCommand);
			barModel.Commands.Add(this.SendOneGISGMPChargeCommand);
			barModel.Commands.Add(this.LoadChargeGroupCommand);
			this.LoadChargeGroupCommand.Commands.Add(this.LoadGISGMPPaymentByChargeCommand);
			// QuittanceCommand and QuittanceWithoutPaymentCommand open the GIS GMP group in every
			// configuration.
			this.GISGMPGroupCommand.Commands.Add(this.QuittanceCommand);
			this.GISGMPGroupCommand.Commands.Add(this.QuittanceWithoutPaymentCommand);
			// CheckVersionGisGmpFromVersionSmev is called with the flags false, true, false here,
			// and with true, false, false for the quittance status entry below. Other methods in
			// this class use the same two flag sets to pick their messages.
			if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(this.GisGmpVersion, false, true, false))
			{
				this.GISGMPGroupCommand.Commands.Add(this.CancelQuittanceCommand);
			}
			if (IS.Core.Data.GISGMPHelper.VersionCheckingForNewChangeScheme(IS.DaldeNia.Platform.DAL.Common.Current.VersionGISGMP))
			{
				this.GISGMPGroupCommand.Commands.Add(this.CancellationCommand);
			}
			if (IS.DaldeNia.Platform.DAL.Common.Current.RegionCode != 50)
			{
				this.GISGMPGroupCommand.Commands.Add(this.CreatePaymentByGISGMPChargeCommand);
			}
			barModel.Commands.Add(this.GISGMPGroupCommand);
			if (IS.DaldeNia.Platform.DAL.Common.Current.RegionCode == 50 || IS.DaldeNia.Platform.DAL.Common.Current.RegionCode == 2 || IS.DaldeNia.Platform.DAL.Common.Current.RegionCode == 26)
			{
				if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(this.GisGmpVersion, true, false, false))
				{
					this.GISGMPGroupCommand.Commands.Add(this.RequestQuittanceChargeStatusCommand);
				}
			}
			// ReSendChargeCommand is added after all the conditional entries, so it is always the
			// last item of the GIS GMP group.
			this.GISGMPGroupCommand.Commands.Add(this.ReSendChargeCommand);
			barModel.Commands.Add(this.ColorGroupCommand);
			this.ColorGroupCommand.Commands.Add(this.HasGISGMPCharge);
			this.ColorGroupCommand.Commands.Add(this.YellowColorCommand);
			this.ColorGroupCommand.Commands.Add(this.LightGrayColorCommand);
			this.ColorGroupCommand.Commands.Add(this.WhiteColorCommand);
			barModel.Commands.Add(this.ChargeHistoryCommand);
			base.OnToolbarCreated();
		}

		/// <summary>
		/// Builds an unsaved charge for _person with the operation type's name as BillBillFor, the
		/// current time, one KBK and a summed price. The paid action types are picked by operation
		/// type: penalty, car registration, UTM issue or change, checkup, or by operation type id.
		/// They must all share one KBK, and their prices are added, with a null price counting as
		/// zero. Returns null after a message when the KBKs differ.
		/// </summary>
		private IS.DaldeNia.Core.Data.GISGMPCharge ChargeForOperation(long operationTypeId)
		{
			System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.PaidActionType> paidActionTypes;
			// A protocol resolution uses one penalty type: the first whose KBK is non-empty and
			// resolves to a default KBK, or else the first penalty type. With no penalty types the
			// list stays empty.
			if (operationTypeId == IS.DaldeNia.Core.Data.Consts.PlatformOperationTypeConsts.ProtocolResolution)
			{
				System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.PaidActionType> penaltyTypes = base.GetDAO<IS.DaldeNia.Platform.DAL.Common.PaidActionTypeDAO>().GetForPenalty();
				paidActionTypes = new System.Collections.Generic.List<IS.DaldeNia.Platform.Core.Data.PaidActionType>();
				if (penaltyTypes.Count > 0)
				{
					IS.DaldeNia.Platform.DAL.Common.KbkDAO kbkDAO = base.GetDAO<IS.DaldeNia.Platform.DAL.Common.KbkDAO>();
					foreach (IS.DaldeNia.Platform.Core.Data.PaidActionType current in penaltyTypes)
					{
						IS.DaldeNia.Platform.Core.Data.KBK kbk = kbkDAO.GetKBKOnCode(current.KBK);
						if (!string.IsNullOrEmpty(current.KBK) && kbk != null && kbk.IsDefault)
						{
							paidActionTypes.Add(current);
							break;
						}
					}
					if (paidActionTypes.Count == 0)
					{
						paidActionTypes.Add(penaltyTypes[0]);
					}
				}
			}
			else
			{
				if (operationTypeId == IS.DaldeNia.Core.Data.Consts.PlatformOperationTypeConsts.Registration)
				{
					paidActionTypes = base.GetDAO<IS.DaldeNia.Platform.DAL.Common.PaidActionTypeDAO>().GetForCarRegistration();
				}
				else
				{
					if (operationTypeId == IS.DaldeNia.Core.Data.Consts.PlatformOperationTypeConsts.ChangeUTM || operationTypeId == IS.DaldeNia.Core.Data.Consts.PlatformOperationTypeConsts.IssueUTM)
					{
						paidActionTypes = base.GetDAO<IS.DaldeNia.Platform.DAL.Common.PaidActionTypeDAO>().GetForIssueOrReplaceUTM();
					}
					else
					{
						if (operationTypeId == IS.DaldeNia.Core.Data.Consts.PlatformOperationTypeConsts.CheckupOperation)
						{
							// Checkup types are taken by action type IssueCheckup and kept only if
							// they are in payment group 3.
							paidActionTypes = this.GetDAO<IS.DaldeNia.Platform.DAL.Common.PaidActionTypeDAO>().GetAllByActionTypeId(IS.DaldeNia.Core.Data.Consts.PlatformActionTypeConsts.IssueCheckup).Where((IS.DaldeNia.Platform.Core.Data.PaidActionType x) => x.PaymentGroup_Id == 3L).ToList<IS.DaldeNia.Platform.Core.Data.PaidActionType>();
						}
						else
						{
							paidActionTypes = base.GetDAO<IS.DaldeNia.Platform.DAL.Common.PaidActionTypeDAO>().GetByOperationTypeId(operationTypeId);
						}
					}
				}
			}
			string code;
			decimal money;
			if (paidActionTypes.Count > 0)
			{
				code = paidActionTypes[0].KBK;
				money = ((paidActionTypes[0].Price != null) ? paidActionTypes[0].Price.Value : 0m);
				// Example: types with KBK A priced 500, null and 300 give a sum of 800. A later
				// type with KBK B stops the loop and makes the method return null.
				for (int i = 1; i < paidActionTypes.Count; i++)
				{
					if (code != paidActionTypes[i].KBK)
					{
						base._view.ShowMessage("По данной операции у нескольких видов платежей отличаются КБК. Вам необходимо создать по каждому виду платежа отдельное начисление вручную.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
						return null;
					}
					if (paidActionTypes[i].Price != null)
					{
						money += paidActionTypes[i].Price.Value;
					}
				}
			}
			else
			{
				money = 0m;
				// With no paid action types, the sum is 0 and the KBK is the code of the first KBK
				// in payment group 3; First throws when there is none.
				code = base.GetDAO<IS.DaldeNia.Platform.DAL.Common.KbkDAO>().GetAll().Where((IS.DaldeNia.Platform.Core.Data.KBK x) => x.PaymentGroup_Id == 3L).First<IS.DaldeNia.Platform.Core.Data.KBK>().Code;
			}
			string name = base.GetDAO<IS.DaldeNia.DAL.Operation.OperationTypeDAO>().GetById(operationTypeId).Name;
			return new IS.DaldeNia.Core.Data.GISGMPCharge
			{
				Person_Id = this._person.Id,
				Inspectorate_Id = Current.Inspectorate_Id,
				BillBillFor = name,
				BillBillDate = System.DateTime.Now,
				KBK = code,
				Money = money
			};
		}

		/// <summary>
		/// Asks SMEV for all charges of the selected row's UnifiedPayerIdentifier and reports how
		/// many were loaded; the list is not reloaded here. Errors are wrapped with the row Id and
		/// rethrown. With nothing selected, nothing happens.
		/// </summary>
		private void LoadGISGMPCharge()
		{
			if (this.SelectedItem != null)
			{
				SMEVAgent smevAgent = new SMEVAgent();
				using (new IS.DaldeNia.DAL.Common.UnitOfWork(false))
				{
					try
					{
						int loadedCount = smevAgent.RequestCharges(new System.Collections.Generic.List<string>
						{
							this.SelectedItem.UnifiedPayerIdentifier
						});
						base._view.ShowMessage(string.Format("Загружено {0} начислений по выбранному лицу. Информацию о начислениях смотрите в логах.", loadedCount), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
					}
					catch (System.Exception innerException)
					{
						throw new System.ApplicationException("Ошибка при загрузке начисления №" + this.SelectedItem.Id.ToString(), innerException);
					}
				}
			}
		}

		/// <summary>
		/// Loads payments and quittances through GISGMPPaymentBLL, passing in the EPGU statement's
		/// end status; both BLL objects use the view model's own _context. With no row checked,
		/// only the selected row is processed and one message is shown, errors included. With rows
		/// checked, each one is processed in turn and a single report gathers a line per row.
		/// </summary>
		private void LoadGISGMPPaymentByCharge()
		{
			IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL epguBll = new IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL(IS.DaldeNia.Platform.DAL.Common.Current.UserRights, this._context);
			IS.DaldeNia.BLL.GISGMP.GISGMPPaymentBLL paymentBll = new IS.DaldeNia.BLL.GISGMP.GISGMPPaymentBLL(IS.DaldeNia.Platform.DAL.Common.Current.UserRights, this._context, this.GetDAO<IS.DaldeNia.DAL.Common.RegionOptionDAO>());
			if (this.DataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.GISGMPChargeView>().Count((IS.DaldeNia.Core.Data.GISGMPChargeView x) => x.IsChecked) == 0)
			{
				if (this.SelectedItem != null)
				{
					try
					{
						IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
						IS.DaldeNia.Core.Data.EPGUStatementView statement = epguBll.GetByPguId(this.SelectedItem.PguId);
						bool statusSendFinal = epguBll.CheckEndStatus(statement, IS.DaldeNia.Platform.DAL.Common.Current.RegionCode, false);
						System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPQuittance> quittances;
						System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPPayment> payments;
						int numCreatedPayments;
						// The single-row call passes true for the second trailing flag where the
						// batch call passes false; the other arguments match.
						paymentBll.LoadGISGMPPaymentByCharge(null, null, this.SelectedItem.BillSupplierBillID, statusSendFinal, out quittances, out payments, out numCreatedPayments, true, true, null);
						this.RefreshCollection(null);
						// The reply is taken as asynchronous, with only the wait message, when
						// region option 70 equals "1" or the version from option 221 passes the
						// (false, true, false) check. A version passing (true, false, false) gets
						// the counts, and any other version also gets the wait message. This reads
						// option 221 directly rather than the cached GisGmpVersion.
						if (this.GetDAO<IS.DaldeNia.DAL.Common.RegionOptionDAO>().Get(70L).ValueData == "1" || IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(this.GetDAO<IS.DaldeNia.DAL.Common.RegionOptionDAO>().Get(221L).ValueData, false, true, false))
						{
							base._view.ShowMessage("Запрос платежей завершен. Ожидайте получение ответа.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
						}
						else if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(this.GisGmpVersion, true, false, false))
						{
							if (payments == null || payments.Count == 0)
							{
								base._view.ShowMessage("Платежи по начислению отсутствуют.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
							}
							else
							{
								base._view.ShowMessage(string.Format("Загружено {0} платежей и {1} квитанций по начислению №{2}. Создано новых платежей эксперта: {3}", new object[]
								{
									(payments == null) ? 0 : payments.Count,
									(quittances == null) ? 0 : quittances.Count,
									this.SelectedItem.BillSupplierBillID,
									numCreatedPayments
								}), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
							}
						}
						else
						{
							base._view.ShowMessage("Запрос платежей завершен. Ожидайте получение ответа.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
						}
					}
					catch (System.Exception ex)
					{
						base._view.ShowMessage("Ошибка при загрузке платежей и квитирований." + ex.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
					}
					finally
					{
						IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
					}
					// Runs after both success and a shown error, so the list is reloaded even when
					// the load failed.
					this.RefreshCollection(null);
				}
				return;
			}
			string report = string.Empty;
			IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
			foreach (IS.DaldeNia.Core.Data.GISGMPChargeView current in this.DataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.GISGMPChargeView>().Where((IS.DaldeNia.Core.Data.GISGMPChargeView x) => x.IsChecked))
			{
				try
				{
					IS.DaldeNia.Core.Data.EPGUStatementView statement = epguBll.GetByPguId(current.PguId);
					bool statusSendFinal = epguBll.CheckEndStatus(statement, IS.DaldeNia.Platform.DAL.Common.Current.RegionCode, false);
					System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPQuittance> quittances;
					System.Collections.Generic.List<IS.DaldeNia.Core.Data.GISGMPPayment> payments;
					int numCreatedPayments;
					paymentBll.LoadGISGMPPaymentByCharge(null, null, current.BillSupplierBillID, statusSendFinal, out quittances, out payments, out numCreatedPayments, true, false, null);
					// The same version flags as the single-row path: the asynchronous version only
					// gets a "wait for the answer" line.
					if (this.GetDAO<IS.DaldeNia.DAL.Common.RegionOptionDAO>().Get(70L).ValueData == "1" || IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(this.GetDAO<IS.DaldeNia.DAL.Common.RegionOptionDAO>().Get(221L).ValueData, false, true, false))
					{
						report = report + "Запрос платежей по начислению " + current.BillSupplierBillID + " завершен. Ожидайте получение ответа." + System.Environment.NewLine;
					}
					else
					{
						if (payments == null || payments.Count == 0)
						{
							report += string.Concat(new object[]
							{
								"Платежи по начислению ",
								current.BillSupplierBillID,
								" отсутствуют.",
								System.Environment.NewLine
							});
						}
						else
						{
							report += string.Format("Загружено {0} платежей и {1} квитанций по начислению №{2}. Создано новых платежей эксперта: {3}" + System.Environment.NewLine, new object[]
							{
								(payments == null) ? 0 : payments.Count,
								(quittances == null) ? 0 : quittances.Count,
								current.BillSupplierBillID,
								numCreatedPayments
							});
						}
					}
				}
				catch (System.Exception ex)
				{
					// A failing row adds an error line, and the loop moves on to the next checked
					// row.
					report = report + "Ошибка при загрузке платежей и квитирований по начислению " + current.BillSupplierBillID + ": " + ex.Message + "." + System.Environment.NewLine;
				}
			}
			this.RefreshCollection(null);
			IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
			// The report is shown only if some line was written, after the list reload and cursor
			// reset.
			if (!string.IsNullOrWhiteSpace(report))
			{
				base._view.ShowMessage(report, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
		}

		/// <summary>
		/// Loads status records for the selected charge's UIN through GISGMPPaymentDAO and shows
		/// the count. Errors are shown rather than thrown, and the list is not reloaded.
		/// </summary>
		private void LoadGISGMPChargeStatus()
		{
			if (this.SelectedItem != null)
			{
				try
				{
					IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
					int loadedCount = base.GetDAO<IS.DaldeNia.DAL.GISGMP.GISGMPPaymentDAO>().LoadGISGMPChargeStatus(this.SelectedItem.BillSupplierBillID);
					base._view.ShowMessage(string.Format("Загружено {0} статусов начислений по начислению №{1}.", loadedCount, this.SelectedItem.BillSupplierBillID), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
				}
				catch (System.Exception ex)
				{
					base._view.ShowMessage("Ошибка при загрузке платежей и квитирований." + ex.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
				}
				finally
				{
					IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
				}
			}
		}

		/// <summary>
		/// Resends the selected charge. An already sent charge needs the user's Yes first; No
		/// returns at once, and finally still restores the cursor. GISGMPChargeCommand.ReSendCharge
		/// must succeed before AddCharge sends the charge, with the callback chosen as in
		/// Cancellation; otherwise its errors text is shown. Exceptions are wrapped with the row Id
		/// and rethrown, and the list is not reloaded.
		/// </summary>
		private void ReSendCharge()
		{
			if (this.SelectedItem == null)
			{
				return;
			}
			try
			{
				IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
				IS.DaldeNia.DAL.SMEV.SMEVAgent smevAgent = new IS.DaldeNia.DAL.SMEV.SMEVAgent();
				using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
				{
					IS.DaldeNia.Core.Data.GISGMPCharge charge = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetById(this.SelectedItem.Id);
					if (charge.IsSended && IS.DaldeNia.UI.Common.MdiManager.ShowMessage("Начисление уже отправлено на сервис ГИС ГМП.\r\nОтправить заново?", "Отправка начисления", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.Yes)
					{
						return;
					}
					string errors;
					if (!new IS.DaldeNia.BLL.GISGMP.GISGMPChargeCommand().ReSendCharge(charge.Id, out errors))
					{
						IS.DaldeNia.UI.Common.MdiManager.ShowMessage(errors, "Отправка начисления", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
					}
					else
					{
						IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL epguBll = new IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL(IS.DaldeNia.Platform.DAL.Common.Current.UserRights, unitOfWork);
						IS.DaldeNia.Core.Data.EPGUStatementView statement = epguBll.GetByPguId(charge.PguId);
						bool statusSendFinal = epguBll.CheckEndStatus(statement, IS.DaldeNia.Platform.DAL.Common.Current.RegionCode, false);
						smevAgent.AddCharge(charge, statusSendFinal ? null : new IS.DaldeNia.Platform.Common.Delegates.CreateEpguStatus8WithSend(IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO.SetStatusWaitForPayment));
					}
				}
			}
			catch (System.Exception innerException)
			{
				throw new System.ApplicationException("Ошибка при отравке начисления №" + this.SelectedItem.Id.ToString(), innerException);
			}
			finally
			{
				IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
			}
		}

		/// <summary>
		/// Sends every row in the list whose IsSended is false, each in its own UnitOfWork, using
		/// the callback rule from Cancellation. The first failure is wrapped with the row Id,
		/// caught by the outer handler and shown. Later rows are then not sent, while earlier ones
		/// have already gone through AddCharge. The list is reloaded after either outcome.
		/// </summary>
		private void SendGISGMPCharge()
		{
			try
			{
				IS.DaldeNia.UI.Common.MdiManager.SetWaitCursor();
				try
				{
					IS.DaldeNia.DAL.SMEV.SMEVAgent smevAgent = new IS.DaldeNia.DAL.SMEV.SMEVAgent();
					// The unsent rows are copied into a list before the loop, so the loop works on
					// a fixed set.
					foreach (IS.DaldeNia.Core.Data.GISGMPChargeView current in (
						from x in this.DataCollection.SourceCollection.Cast<IS.DaldeNia.Core.Data.GISGMPChargeView>()
						where !x.IsSended
						select x).ToList<IS.DaldeNia.Core.Data.GISGMPChargeView>())
					{
						using (IS.DaldeNia.DAL.Common.UnitOfWork unitOfWork = new IS.DaldeNia.DAL.Common.UnitOfWork(false))
						{
							try
							{
								IS.DaldeNia.Core.Data.GISGMPCharge charge = new IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO(unitOfWork).GetById(current.Id);
								IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL epguBll = new IS.DaldeNia.BLL.EPGU.EPGUStatementViewBLL(IS.DaldeNia.Platform.DAL.Common.Current.UserRights, unitOfWork);
								IS.DaldeNia.Core.Data.EPGUStatementView statement = epguBll.GetByPguId(charge.PguId);
								bool statusSendFinal = epguBll.CheckEndStatus(statement, IS.DaldeNia.Platform.DAL.Common.Current.RegionCode, false);
								smevAgent.AddCharge(charge, statusSendFinal ? null : new IS.DaldeNia.Platform.Common.Delegates.CreateEpguStatus8WithSend(IS.DaldeNia.DAL.GISGMP.GISGMPChargeDAO.SetStatusWaitForPayment));
							}
							catch (System.Exception innerException)
							{
								throw new System.ApplicationException("Ошибка при отравке начисления №" + current.Id.ToString(), innerException);
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					base._view.ShowMessage("Произошли ошибки при отправке начислений." + ex.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
				}
				this.RefreshCollection(null);
			}
			finally
			{
				IS.DaldeNia.UI.Common.MdiManager.SetDefaultCursor();
			}
		}

		/// <summary>
		/// Selection helpers for the checkbox column. Each sets IsChecked on rows, then asks the
		/// view, as IGridWithCheckBoxRowForm, to UpdateDataTable so the grid shows the new marks.
		/// </summary>
		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand CheckAllChargesCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Simple, CheckAllCharges) { Caption = "Отметить все начисления" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand CheckAllVissibleChargesCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Simple, CheckAllVissibleCharges) { Caption = "Отметить видимые начисления" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand UncheckAllChargesCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Simple, UncheckAllCharges) { Caption = "Снять отметки со всех начислений" };
			}
		}

		private IS.DaldeNia.UI.Common.ViewModels.MyParentCommand CheckOnlyNotPayedCommand
		{
			get
			{
				return new IS.DaldeNia.UI.Common.ViewModels.MyParentCommand(IS.DaldeNia.UI.Common.ViewModels.MyParentCommandType.Simple, CheckNotPayed) { Caption = "Отметить неоплаченные начисления" };
			}
		}

		/// <summary>
		/// Marks only the rows the grid currently shows, through the view's VisibleRows;
		/// CheckAllCharges marks every row of DataCollection instead.
		/// </summary>
		private void CheckAllVissibleCharges()
		{
			(base._view as IS.DaldeNia.UI.Common.ViewModels.IGridWithCheckBoxRowForm<IS.DaldeNia.Core.Data.GISGMPChargeView>).VisibleRows.ForEach(delegate(IS.DaldeNia.Core.Data.GISGMPChargeView x)
			{
				x.IsChecked = true;
			});
			(base._view as IS.DaldeNia.UI.Common.ViewModels.IGridWithCheckBoxRowForm<IS.DaldeNia.Core.Data.GISGMPChargeView>).UpdateDataTable();
		}

		private void UncheckAllCharges()
		{
			foreach (IS.DaldeNia.Core.Data.GISGMPChargeView current in base.DataCollection)
			{
				current.IsChecked = false;
			}
			(base._view as IS.DaldeNia.UI.Common.ViewModels.IGridWithCheckBoxRowForm<IS.DaldeNia.Core.Data.GISGMPChargeView>).UpdateDataTable();
		}

		private void CheckAllCharges()
		{
			foreach (IS.DaldeNia.Core.Data.GISGMPChargeView current in base.DataCollection)
			{
				current.IsChecked = true;
			}
			(base._view as IS.DaldeNia.UI.Common.ViewModels.IGridWithCheckBoxRowForm<IS.DaldeNia.Core.Data.GISGMPChargeView>).UpdateDataTable();
		}

		/// <summary>
		/// Marks rows with UsedAmount 0 whose status is not _quittedText and leaves other marks as
		/// they were, so a row already checked stays checked even if it has been paid.
		/// </summary>
		private void CheckNotPayed()
		{
			foreach (IS.DaldeNia.Core.Data.GISGMPChargeView current in base.DataCollection)
			{
				if (current.UsedAmount == 0L && current.QuittanceStatusText != _quittedText)
				{
					current.IsChecked = true;
				}
			}
			(base._view as IS.DaldeNia.UI.Common.ViewModels.IGridWithCheckBoxRowForm<IS.DaldeNia.Core.Data.GISGMPChargeView>).UpdateDataTable();
		}

		/// <summary>
		/// Asks GIS GMP to quittance the selected charge without a payment. It needs a UIN and a
		/// sent charge, and it refuses rows already quittanced in one of four states. After the
		/// send, a version passing the (true, false, false) check gets a plain confirmation, and
		/// other versions are told to wait for one. Errors are shown, and the list is not reloaded.
		/// </summary>
		private void QuittanceWithoutPayment()
		{
			if (this.SelectedItem != null)
			{
				if (!string.IsNullOrWhiteSpace(this.SelectedItem.BillSupplierBillID) && this.SelectedItem.IsSended)
				{
					// A quittanced row passes only when Annulment is true and its processing
					// status is neither InProcessing nor Order. The same row with Annulment false
					// or null is refused.
					if (!string.IsNullOrWhiteSpace(this.SelectedItem.QuittanceStatusText) && (this.SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.QuittancedWithoutPayment) || this.SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.Quittanced) || this.SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.PreliminaryQuittanced) || this.SelectedItem.QuittanceStatusText.Equals(GISGMPQuittanceStatusConsts.ForcedQuittanced)) && (this.SelectedItem.Annulment != true || this.SelectedItem.StatusProcessingQuittance == (int)IS.DaldeNia.Core.Data.StatusProcessingQuittanceEnum.InProcessing || this.SelectedItem.StatusProcessingQuittance == (int)IS.DaldeNia.Core.Data.StatusProcessingQuittanceEnum.Order))
					{
						base._view.ShowMessage("Начисление уже сквитировано с отсутствующим платежом, либо запрос находится в обработке.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
						return;
					}
					if (base._view.ShowMessage("Квитировать без платежа?", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
					{
						try
						{
							new IS.DaldeNia.DAL.SMEV.SMEVAgent().SendQuittanceWithoutPayments(this.SelectedItem.BillSupplierBillID);
							if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(this.GisGmpVersion, true, false, false))
							{
								base._view.ShowMessage("Квитирование отправлено.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
							}
							else
							{
								base._view.ShowMessage("Квитирование отправлено. Ожидайте подтверждение.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
							}
						}
						catch (System.Exception ex)
						{
							base._view.ShowMessage("Ошибка отправки квитирования. " + ex.GetFullMessage(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
						}
						return;
					}
				}
				else
				{
					base._view.ShowMessage("Отсутствует УИН или начисление не отправлено в ГИС ГМП.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
				}
			}
			else
			{
				base._view.ShowMessage("Не выбрано начисление для квитирования.", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
			}
		}

		private void ChargeHistory()
		{
			// History is opened for the selected charge (the history list looks it up by its UIN), and
			// the list is reloaded when the form closes.
			base._view.GISGMPSentChargeHistoryDataWinForm.Execute(IS.DaldeNia.Platform.Core.Data.Enum.DataFormExecuteType.View, new IS.DaldeNia.UI.Common.ViewModels.AfterExecuteAction<IS.DaldeNia.Core.Data.GISGMPSentChargeView>(AfterChargeHistory), new object[]
			{
				this.SelectedItem?.BillSupplierBillID
			});
		}

        private void AfterChargeHistory(IS.DaldeNia.Core.Data.GISGMPSentChargeView item)
        {
            base.RefreshCollection();
        }
	}
}
