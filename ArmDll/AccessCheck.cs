using System.Collections.Generic;
using ArmDll.DomainModel;

namespace ArmDll
{
    /// <summary>
    /// Права пользователя: коды прав и ограничения (списки id), хранимые строками через ";"
    /// </summary>
    public static class AccessCheck
    {
        /// <summary>
        /// Null or empty input gives an empty list. Items are trimmed and blank ones dropped, so "
        /// a; ;b;" gives ["a", "b"].
        /// </summary>
        public static List<string> parseSemicolonSeparatedList(string list)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(list)) return result;
            foreach (string item in list.Split(';'))
            {
                if (item.Trim().Length > 0) result.Add(item.Trim());
            }
            return result;
        }

        /// <summary>
        /// Every item gets a trailing ";", so ["a", "b"] gives "a;b;", and null or empty gives "".
        /// parseSemicolonSeparatedList reads the trailing separator back as nothing.
        /// </summary>
        public static string generateSemicolonSeparatedList(List<string> list)
        {
            if (list == null) return "";
            string result = "";
            foreach (string item in list)
            {
                result += item + ";";
            }
            return result;
        }

        /// <summary>
        /// Право на настройки системы
        /// </summary>
        public static string settings()
        {
            return "s";
        }

        public static bool hasRight(User user, string right)
        {
            return user.credentional.Contains(right);
        }

        /// <summary>
        /// Территория не входит в ограниченные для пользователя
        /// </summary>
        public static bool hasRightViewObject(User user, Territory territory)
        {
            // Only an entry exactly equal to territory.id.ToString() restricts the territory.
            return !user.restrictedTerritories.Contains(territory.id.ToString());
        }
    }
}
