/*
 * Builds GIS GMP payer identifiers for persons from one SQL query over Person and its physical,
 * juridical and identity document type rows. Query loads rows ordered by Id, and Make turns each
 * row into a GISGMPPersonView with the version 2.0 and 2.1 identifiers side by side. Get reads one
 * person. On its first call, FindPerson maps every identifier that All returns to its owner's Id,
 * and it answers all later calls from that map.
 */
using System.Collections.Generic;
using System.Linq;
using IS.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.GISGMP
{
    /// <summary>
    /// Идентификаторы плательщика ГИС ГМП, составленные из данных владельца: физического лица -
    /// по ИНН, документу (или водительскому удостоверению) и СНИЛС, юридического - по ИНН и КПП.
    /// </summary>
    public class GISGMPPersonIdentifiers
    {
        private readonly UnitOfWork _unitOfWork;
        /// <summary>
        /// Identifier-to-person map. It stays null until the first FindPerson call and then stays
        /// fixed for the life of this instance.
        /// </summary>
        private Dictionary<string, long> _personByIdentifier;

        public GISGMPPersonIdentifiers(UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Идентификаторы лица personId; null, если лица нет.</summary>
        public GISGMPPersonView Get(long personId)
        {
            return Query("WHERE p.Id = @personId", new { personId }).FirstOrDefault();
        }

        /// <summary>
        /// Лицо, у которого есть идентификатор identifier (первое по Id); null, если такого нет.
        /// Идентификаторы всех лиц составляются при первом обращении.
        /// </summary>
        public long? FindPerson(string identifier)
        {
            if (string.IsNullOrWhiteSpace(identifier))
            {
                return null;
            }
            // Because Query orders by Id and existing keys are never overwritten, an identifier
            // shared by several persons maps to the lowest Id.
            if (_personByIdentifier == null)
            {
                _personByIdentifier = new Dictionary<string, long>();
                foreach (var person in Query("", null))
                {
                    foreach (var value in All(person))
                    {
                        if (!_personByIdentifier.ContainsKey(value))
                        {
                            _personByIdentifier[value] = person.Id;
                        }
                    }
                }
            }
            long id;
            return _personByIdentifier.TryGetValue(identifier.Trim(), out id) ? id : (long?)null;
        }

        /// <summary>Все непустые идентификаторы лица.</summary>
        public static IEnumerable<string> All(GISGMPPersonView person)
        {
            // FL1 and FL1201, and likewise FL3 and FL3201, hold the same string, so Distinct keeps
            // one copy. Blank slots, such as the UL ones of a physical person, are dropped.
            return new[]
            {
                person.GisgmpIdentityFL1, person.GisgmpIdentityFL2, person.GisgmpIdentityFL3, person.GisgmpIdentityUL,
                person.GisgmpIdentityFL1201, person.GisgmpIdentityFL2201, person.GisgmpIdentityFL3201, person.GisgmpIdentityUL201
            }.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct();
        }

        private List<GISGMPPersonView> Query(string condition, object param)
        {
            // The caller's condition is inserted between the joins and ORDER BY, so an empty
            // condition returns every person. IsPhysical is 1 exactly when a PhysicalPerson row
            // with the same Id exists.
            var rows = _unitOfWork.Query<PersonRow>("SELECT p.Id, p.Fullname, p.Inn, p.Snils, p.CountryCode, j.Kpp,"
                + " CASE WHEN f.Id IS NULL THEN 0 ELSE 1 END AS IsPhysical, f.IdentityDocumentNumber, f.DriverLicense, t.Code AS IdentityDocumentCode"
                + " FROM Person p LEFT JOIN PhysicalPerson f ON f.Id = p.Id LEFT JOIN JuridicalPerson j ON j.Id = p.Id"
                + " LEFT JOIN IdentityDocumentType t ON t.Id = f.IdentityDocumentType_Id " + condition + " ORDER BY p.Id", param);
            return rows.Select(Make).ToList();
        }

        private static GISGMPPersonView Make(PersonRow row)
        {
            var result = new GISGMPPersonView { Id = row.Id, Name = row.Fullname, IsPhysical = row.IsPhysical };
            // A missing country code becomes 643, which is written as three digits at the end of
            // the SNILS identifier.
            int country = row.CountryCode ?? 643;
            if (row.IsPhysical)
            {
                var inn = Digits(row.Inn);
                // After non-digits are removed, only a 12-digit INN counts, and the same value
                // serves both versions.
                result.GisgmpIdentityFL1 = result.GisgmpIdentityFL1201 = inn.Length == 12 ? inn : null;
                result.GisgmpIdentityFL2 = GISGMPHelper.GetPhysicalIdentifierDocumentOrDriverLicense(row.IdentityDocumentNumber,
                    row.IdentityDocumentCode, row.DriverLicense, country, "2.0");
                result.GisgmpIdentityFL2201 = GISGMPHelper.GetPhysicalIdentifierDocumentOrDriverLicense(row.IdentityDocumentNumber,
                    row.IdentityDocumentCode, row.DriverLicense, country, "2.1");
                var snils = Digits(row.Snils);
                // Example: SNILS "123-456-789 01" gives the digits 12345678901, padded to
                // 00000000012345678901, so with country 643 the identifier is
                // 11400000000012345678901643.
                result.GisgmpIdentityFL3 = result.GisgmpIdentityFL3201 = snils.Length == 11
                    ? "114" + snils.PadLeft(20, '0') + country.ToString("000") : null;
            }
            else
            {
                // Juridical persons get only UL identifiers, one per version, built from INN and
                // KPP; their FL fields stay null.
                result.GisgmpIdentityUL = GISGMPHelper.GetJuridicalIdentifier(row.Inn, row.Kpp, "2.0");
                result.GisgmpIdentityUL201 = GISGMPHelper.GetJuridicalIdentifier(row.Inn, row.Kpp, "2.1");
            }
            return result;
        }

        private static string Digits(string text)
        {
            // Null becomes an empty string, so a missing INN or SNILS has length 0 and yields no
            // identifier.
            return new string((text ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Flat row of Query's SELECT; IsPhysical and IdentityDocumentCode come from its computed
        /// and aliased columns.
        /// </summary>
        private class PersonRow
        {
            public long Id { get; set; }

            public string Fullname { get; set; }

            public string Inn { get; set; }

            public string Snils { get; set; }

            public int? CountryCode { get; set; }

            public string Kpp { get; set; }

            public bool IsPhysical { get; set; }

            public string IdentityDocumentNumber { get; set; }

            public string DriverLicense { get; set; }

            public int? IdentityDocumentCode { get; set; }
        }
    }
}
