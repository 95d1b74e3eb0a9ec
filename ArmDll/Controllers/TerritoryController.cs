/*
 * Persists territory changes through TerritoryORMManager and records each change as a Log entry.
 * Every public method first saves, updates or removes the territory, then writes a log row with
 * the territory target type, the matching action, the territory's code as description and the
 * current session user's id, so Session.CurrentSession.loggedUser must be set before any call.
 */
using ArmDll.Services.ORM;
using ArmDll.DomainModel;

namespace ArmDll.Controllers
{
    public class TerritoryController
    {
        public void saveTerritory(Territory t)
        {
            _tOrmMgr.saveTerritory(t);
            Log logTer = new Log();
            logTer.targetId = t.id;
            logTer.userId = Session.CurrentSession.loggedUser.id;
            logTer.targetType = Log.TargetTypes.territory();
            logTer.action = Log.Actions.create();
            logTer.description = t.code;
            LogORMManager logTerMgr = new LogORMManager();
            logTerMgr.save(logTer);
        }
        public void updateTerritory(Territory t)
        {
            _tOrmMgr.updateTerritory(t);
            Log logTer = new Log();
            logTer.targetId = t.id;
            logTer.userId = Session.CurrentSession.loggedUser.id;
            logTer.targetType = Log.TargetTypes.territory();
            logTer.action = Log.Actions.edit();
            logTer.description = t.code;
            LogORMManager logTerMgr = new LogORMManager();
            logTerMgr.save(logTer);
        }
        public void removeTerritory(Territory t)
        {
            // The removal runs first, so the log is written only if removeTerritory does not
            // throw; the id and code are then still read from the passed object.
            _tOrmMgr.removeTerritory(t);
            Log logTer = new Log();
            logTer.targetId = t.id;
            logTer.userId = Session.CurrentSession.loggedUser.id;
            logTer.targetType = Log.TargetTypes.territory();
            logTer.action = Log.Actions.delete();
            logTer.description = t.code;
            LogORMManager logTerMgr = new LogORMManager();
            logTerMgr.save(logTer);
        }
        TerritoryORMManager _tOrmMgr = new TerritoryORMManager();
    }
}
