/*
 * Loads the recipe table whose asset name is given to the constructor and keys each Recipe by its
 * id, so several managers can each serve a different table. GetRecipe returns null for ids not in
 * the table. GetRecipeCount reports how many distinct ids were kept.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class RecipeManager : IManager
    {
        private string m_RecipeName;
        private Dictionary<int, Recipe> m_Recipes;
        public RecipeManager(string name)
        {
            m_Recipes = new Dictionary<int, Recipe>();
            m_RecipeName = name;
        }

        public void PostInit() { }

        public void Reset() { }

        public void Init()
        {
            // The same callback serves whichever table name was passed to the constructor.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle(m_RecipeName, CallbackForLoadCsv_);
        }

        public Recipe GetRecipe(int sid)
        {
            if (m_Recipes != null)
            {
                if (m_Recipes.ContainsKey(sid))
                    return m_Recipes[sid];
                else
                    return null;
            }
            else
                return null;
        }

        public int GetRecipeCount()
        {
            return m_Recipes.Count;
        }

        private void CallbackForLoadCsv_(System.Collections.Generic.List<Dictionary<string, string>> RecipeDataDB)
        {
            try
            {
                foreach (var v in RecipeDataDB)
                {
                    Recipe data = new Recipe(v);
                    // A duplicate id keeps the first recipe. The log line names the table so the
                    // repeat can be traced to its source.
                    if (!m_Recipes.ContainsKey(data.m_Id))
                    {
                        m_Recipes.Add(data.m_Id, data);
                    }
                    else
                    {
                        Game.GameLogError("load " + m_RecipeName + " recipe "+ data.m_Id + " already exist");
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                Game.GameLogError("recipe data load failed:" + ex.ToString());
            }

            // This message is logged even after the catch has reported a failure, so it only shows
            // that the callback finished.
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load recipe " + m_RecipeName + " ok");
        }
    }
}
