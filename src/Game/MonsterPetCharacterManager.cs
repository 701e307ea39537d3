/*
 * Keeps an id-to-name table read from the pet loyalty table and looks names up by id, returning
 * string.Empty for an unknown id.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class MonsterPetCharacterManager : IManager
{
    private Dictionary<int, string> m_CharacterTable;

    public MonsterPetCharacterManager()
    {
    }

	//=============IManager===============
	public void PostInit()
	{

	}
	public void Reset()
	{

	}
	//====================================
    public void Init()
    {
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_pet_loyal",
                                                           CallbackForLoadCsv_t_pet_loyal);
    }

    public string GetCharacterName(int id)
    {
        if (m_CharacterTable.ContainsKey(id))
        {
            return m_CharacterTable[id];
        }

        return string.Empty;
    }

    private void CallbackForLoadCsv_t_pet_loyal(
    List<Dictionary<string, string>> AttributeDB)
    {
        m_CharacterTable = new Dictionary<int, string>();

        // There is no try block here, so a bad id or missing column throws out of the callback,
        // leaving only the names read before it. A repeated id keeps the first name and logs the
        // rest.
        foreach (Dictionary<string, string> DR in AttributeDB)
        {
            int id = Convert.ToInt32(DR["id"]);
            if (m_CharacterTable.ContainsKey(id) == false)
            {
                m_CharacterTable.Add(id, DR["name"]);
            }
            else
            {
                Game.GameLogError("load Character " + id + " already exist");
            }
        }
    }
}
}
