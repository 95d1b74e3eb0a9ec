namespace ArmDll.Helpers
{
    /// <summary>
    /// Статусы действия НПА; первый - статус по умолчанию
    /// </summary>
    public static class StateValue
    {
        public static readonly string[] State = { "действует", "проект", "не вступил в силу", "приостановлен", "утратил силу" };
    }
}
