using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.NSI
{
    public class PersonViewDAO : AbstractDAO<PersonView>
    {
        public PersonViewDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Плательщик начисления; null, если начисление не привязано к лицу.</summary>
        public PersonView Get(GISGMPChargeView charge)
        {
            return charge == null || charge.Person_Id == null ? null : GetById(charge.Person_Id.Value);
        }

        /// <summary>Лица, в имени которых есть name (без учёта регистра), по имени; все, если name пусто.</summary>
        public List<PersonView> GetByName(string name)
        {
            // SQLite's lower() knows only Latin letters, so the match is made here.
            return GetAll().Where(x => string.IsNullOrWhiteSpace(name) || (x.Name ?? "").IndexOf(name.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0)
                .OrderBy(x => x.Name).ToList();
        }
    }
}
