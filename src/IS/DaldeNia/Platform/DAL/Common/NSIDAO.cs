using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.DAL.Common
{
    public class KbkDAO : AbstractDAO<KBK>
    {
        public KbkDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }

    public class OkatoDAO : AbstractDAO<OKATO>
    {
        public OkatoDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public List<OKATO> GetByInspectorateId(long inspectorateId)
        {
            return UnitOfWork.Query<OKATO>("SELECT * FROM OKATO WHERE Inspectorate_Id = @inspectorateId ORDER BY Code", new { inspectorateId });
        }

        public List<OKATO> GetDefaultByInspectorateId(long inspectorateId)
        {
            return GetByInspectorateId(inspectorateId).Where(x => x.IsDefault).ToList();
        }
    }

    public class OptionDAO : AbstractDAO<Option>
    {
        public OptionDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Параметр optionId инспекции.</summary>
        public Option Get(long inspectorateId, long optionId)
        {
            return UnitOfWork.Query<Option>("SELECT * FROM Option WHERE Inspectorate_Id = @inspectorateId AND Option_Id = @optionId",
                new { inspectorateId, optionId }).FirstOrDefault();
        }
    }
}
