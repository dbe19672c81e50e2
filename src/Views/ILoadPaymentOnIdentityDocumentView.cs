namespace IS.DaldeNia.UI.GISGMP.Views
{
	/// <summary>
	/// Callback the view model uses after it changes RegexMask.
	/// </summary>
	public interface ILoadPaymentOnIdentityDocumentView
	{
		/// <summary>Обновить маску номера ДУЛ.</summary>
		void RefreshRegexMask();
	}
}
