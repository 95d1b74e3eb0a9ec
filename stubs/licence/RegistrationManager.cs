// Stand-in for the maker's licence check (RegistrationManager.checkKey): the licensing is not
// part of this product and cannot be had, so the check always refuses. Nothing passes it.
using System;

namespace ArmDll.Services.RegistryManagers
{
    public static class RegistrationManager
    {
        public static void checkKey(string territoryCode, DateTime date)
        {
            throw new Exception("Лицензия для муниципалитета " + territoryCode + " не найдена. Операция с документом от "
                + date.ToShortDateString() + " запрещена. Обратитесь к разработчику за ключом.");
        }
    }
}
