/*
 * An immutable pair of scene names. Both values are set once in the constructor and exposed only
 * through read-only properties.
 */
#region UsingDirective

using UnityEngine;
#endregion Using Directives⏎


namespace SolriRel
{
    public class MySceneMobile
    {
        string loadLevelName;
        string levelName;

        #region Constructors
        /// <summary>
        /// Parameter order is levelName and then loadLevelName, the reverse of the field order, so
        /// callers must pass the names in that order.
        /// </summary>
        public MySceneMobile(string levelName, string loadLevelName)
        {
            this.loadLevelName = loadLevelName;
            this.levelName = levelName;
        }
        #endregion Constructors

        #region Properties
        public string LevelName { get { return levelName; } }
        public string LoadLevelName { get { return loadLevelName; } }
        #endregion Properties
    }
}
