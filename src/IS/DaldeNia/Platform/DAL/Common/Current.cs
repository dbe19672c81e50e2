/*
 * Keeps the logged-in user as static state shared by the whole program. Fill reads the inspector,
 * the inspectorate, the region code, the GIS GMP version and the rights on one unit of work. Every
 * property stays at its default until Fill runs: Ids are 0, objects are null and IsMain is false.
 * Fill therefore has to be called before anything reads these values.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>Вошедший пользователь: инспектор, его инспекция, регион и права.</summary>
    public static class Current
    {
        public static long Inspector_Id { get; private set; }

        public static long Inspectorate_Id { get; private set; }

        /// <summary>Вошедший инспектор.</summary>
        public static Inspector Inspector { get; private set; }

        /// <summary>Инспекция пользователя.</summary>
        public static Inspectorate Inspectorate { get; private set; }

        public static int RegionCode { get; private set; }

        /// <summary>Инспекция пользователя - главная (ей доступны записи всех инспекций).</summary>
        public static bool IsMain
        {
            // This is also false before Fill has run, so code that checks it sees the user as
            // belonging to an ordinary inspectorate.
            get { return Inspectorate != null && Inspectorate.IsMain; }
        }

        /// <summary>Код инспекции пользователя.</summary>
        public static int? InspectorateCode
        {
            get { return Inspectorate == null ? null : Inspectorate.Code; }
        }

        /// <summary>Код рабочего места (в номерах документов); одно рабочее место - 1.</summary>
        public static int? WorkplaceCode
        {
            // This is a constant, the same for every inspector; it feeds the workplace digit of
            // DomainObject.GetNumber.
            get { return 1; }
        }

        /// <summary>Версия ГИС ГМП (параметр региона 221).</summary>
        public static string VersionGISGMP { get; private set; }

        public static UserRights UserRights { get; private set; }

        /// <summary>Заполняет данные пользователя из базы.</summary>
        public static void Fill(long inspectorId)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                Inspector_Id = inspectorId;
                // Inspector_Id is set before this query, so if Single throws (no row, or more than
                // one), the Id has already changed while the other properties keep their old
                // values.
                Inspector = unitOfWork.Query<Inspector>("SELECT * FROM Inspector WHERE Id = @inspectorId", new { inspectorId }).Single();
                Inspectorate_Id = (long)unitOfWork.Scalar("SELECT Inspectorate_Id FROM Inspector WHERE Id = @inspectorId", new { inspectorId });
                // This reads the Inspectorate_Id property set on the line above, so these
                // statements must stay in this order.
                Inspectorate = unitOfWork.Query<Inspectorate>("SELECT * FROM Inspectorate WHERE Id = @Inspectorate_Id", new { Inspectorate_Id }).Single();
                // The value is first unboxed as long and then narrowed to int, because a direct
                // (int) cast of a boxed long throws.
                RegionCode = (int)(long)unitOfWork.Scalar("SELECT r.Code FROM Inspectorate i JOIN Region r ON r.Id = i.Region_Id WHERE i.Id = @Inspectorate_Id", new { Inspectorate_Id });
                // The option is taken by Id 221 alone, so every user gets the same value, whatever
                // their region.
                VersionGISGMP = (string)unitOfWork.Scalar("SELECT ValueData FROM RegionOption WHERE Id = 221", null);
                UserRights = new UserRights(unitOfWork.Query<UserRight>("SELECT * FROM UserRight WHERE Inspector_Id = @inspectorId", new { inspectorId }));
            }
        }
    }

    /// <summary>Права пользователя: код действия ("IN", "UP", "DL", "SL") по сущности.</summary>
    public class UserRights
    {
        private readonly List<UserRight> _rights;

        public UserRights(List<UserRight> rights)
        {
            _rights = rights;
        }

        public bool Has(string entity, string code)
        {
            // Both strings must match exactly and case-sensitively. For example, Has("KBK", "IN")
            // is true only if some row has Entity "KBK" and Code "IN". The result is false when
            // the list is empty.
            return _rights.Any(x => x.Entity == entity && x.Code == code);
        }
    }

    public class UserRight
    {
        public long Inspector_Id { get; set; }

        public string Entity { get; set; }

        public string Code { get; set; }
    }
}
