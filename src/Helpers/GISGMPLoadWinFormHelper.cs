using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IS.DaldeNia.UI.GISGMP.WinForms;

namespace IS.DaldeNia.UI.GISGMP.Helpers
{
	/// <summary>Помощник в загрузке формы "Загрузка ответов от ГИС ГМП/ЕПГУ/СМЭВ".</summary>
	public static class GISGMPLoadWinFormHelper
	{
		/// <summary>Показывает форму "Загрузка ответов от ГИС ГМП/ЕПГУ/СМЭВ" и обновляет список.</summary>
		/// <param name="id">Идентификатор импортируемых данных. Чтобы не обновлять список - null.</param>
		/// <param name="refreshAction">Действие, которое спользуется при обновлении списка.</param>
		public static void ShowFormAndRefresh(long? id, Action refreshAction = null)
		{
			// Если id == null - не обновляем список
			if (id != null)
			{
				// A single id goes through the list overload, so a zero id is dropped there as
				// well.
				ShowFormAndRefresh(new List<long> { (long)id }, refreshAction);
			}
		}

		/// <summary>Показывает форму "Загрузка ответов от ГИС ГМП/ЕПГУ/СМЭВ" и обновляет список.</summary>
		/// <param name="ids">Идентификаторы импортируемых данных.</param>
		/// <param name="refreshAction">Действие, которое спользуется при обновлении списка.</param>
		public static void ShowFormAndRefresh(List<long> ids, Action refreshAction = null)
		{
			// Zero ids are removed, and an empty list after filtering shows no form.
			ids = ids.FindAll(x => x != 0);
			if (ids.Count == 0)
			{
				return;
			}
			// The progress form waits for answers on the remaining ids. The refresh runs only when
			// it closes with OK.
			using (var form = new WaitForSmevAnswerProgressForm(ids, 15000, 120000))
			{
				if (form.ShowDialog() == DialogResult.OK && refreshAction != null)
				{
					refreshAction();
				}
			}
		}

	}
}
