/*
 * Asks the database of the currently chosen connection profile for its clock, so the time returned
 * is the server's and not the local machine's.
 */
using System;
using ArmDatabase;
using ArmDll.Controllers;
using System.Linq;

namespace ArmDll.Helpers
{
    public class GetCurentDateTime
    {
        public static DateTime GetServerDateTime()
        {
            ArmMunicipalDataContext database = new ArmMunicipalDataContext(ServerListController.getServerConnection().connectionString);
            return database.ExecuteQuery<DateTime>("SELECT GETDATE()").First();
        }
    }
}
