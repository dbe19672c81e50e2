namespace IS.DaldeNia.Core.Data.Consts
{
    /// <summary>Виды операций с машинами (OperationType.Id), по которым начисляются платежи.</summary>
    public static class PlatformOperationTypeConsts
    {
        public const long Registration = 8;

        public const long Deregistration = 9;

        /// <summary>Снятие с учёта с типом «списание».</summary>
        public const long DeregistrationWriteoff = 10;

        /// <summary>Выдача удостоверения тракториста-машиниста (УТМ).</summary>
        public const long IssueUTM = 17;

        public const long ChangeUTM = 19;

        /// <summary>Технический осмотр.</summary>
        public const long CheckupOperation = 3;

        /// <summary>Постановление по протоколу об административном правонарушении (штраф).</summary>
        public const long ProtocolResolution = 4;
    }

    /// <summary>Платные действия (PaidActionType.ActionType_Id).</summary>
    public static class PlatformActionTypeConsts
    {
        /// <summary>Выдача талона о прохождении технического осмотра.</summary>
        public const long IssueCheckup = 1;
    }
}
