/*
 * User account: id, login, password, fio and dolznost, plus three list-valued properties. Each
 * list is stored as one string and goes through AccessCheck's semicolon helpers on every get and
 * set. The string field is the only stored form, so editing a list returned by a getter changes
 * nothing until the list is assigned back through the setter. Users are equal when id, login,
 * password and the raw credential string match; the hash uses id.
 */
using System.Collections.Generic;

namespace ArmDll.DomainModel
{
    public class User
    {
        private string _credentional;
        private int _id;
        private string _login;
        private string _password;
        private string _fio;
        private string _dolznost;
        private string _restrictedClassificators;
        private string _restrictedTerritorys;

        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string login
        {
            get
            {
                return this._login;
            }
            set
            {
                this._login = value;
            }
        }

        public string password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        public string fio
        {
            get
            {
                return this._fio;
            }
            set
            {
                this._fio = value;
            }
        }

        public string dolznost
        {
            get
            {
                return this._dolznost;
            }
            set
            {
                this._dolznost = value;
            }
        }

        /// <summary>
        /// Each read parses the stored string again, and each write rebuilds it from the list
        /// given.
        /// </summary>
        public List<string> credentional
        {
            get 
            {
                return AccessCheck.parseSemicolonSeparatedList(this._credentional);
            }
            set
            {
                this._credentional = AccessCheck.generateSemicolonSeparatedList(value);
            }
        }

        /// <summary>
        /// Производим разбор строки, содержащей информацию об ограничениях пользователя на конфиденциальные классификаторы.
        /// </summary>
        public List<string> restrictedClassificators
        {
            get
            {
                // Changes to the returned list are not stored until the list is assigned back to
                // this property.
                return AccessCheck.parseSemicolonSeparatedList(this._restrictedClassificators);
            }
            set
            {
                this._restrictedClassificators = AccessCheck.generateSemicolonSeparatedList(value);
            }
        }

        /// <summary>
        /// Производим разбор строки, содержащей информацию об ограничениях пользователя на конфиденциальные территории.
        /// </summary>
        public List<string> restrictedTerritories
        {
            get
            {
                return AccessCheck.parseSemicolonSeparatedList(this._restrictedTerritorys);
            }
            set
            {
                this._restrictedTerritorys = AccessCheck.generateSemicolonSeparatedList(value);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is User)
            {
                User u = (User)obj;
                // The credential check compares the stored string, not the parsed lists.
                if (u._id == this._id && u._login == this._login && u._password == this._password && u._credentional == this._credentional)
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Id is one of the fields Equals compares, so equal users always hash alike.
            return this._id.GetHashCode();
        }
    }
}
