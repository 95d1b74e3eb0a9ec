namespace ArmDll.Helpers
{
    /// <summary>
    /// Статусы действия НПА; первый - статус по умолчанию
    /// </summary>
    public static class StateValue
    {
        public static readonly string[] State = { "действующий", "проект", "не вступивший в силу", "приостановленный", "утративший силу" };
    }
}
