using System;
using System.Collections.Generic;
using Game;
using Xunit;

namespace Game.Tests
{
	// The table parser every static manager's load rests on (LoadAssetsSync.loadCsvFromString).
	public class CsvParserTests
	{
		[Fact]
		public void DataStartsAfterTheTwoIgnoredLinesAndBlankLinesDoNotCount()
		{
			string csv = "id,name\r\nint,string\n\ncomment\n1, Loyal\n\n2,Sly\n";

			List<Dictionary<string, string>> rows = LoadAssetsSync.loadCsvFromString(csv);

			Assert.Equal(2, rows.Count);
			Assert.Equal("1", rows[0]["id"]);
			Assert.Equal(" Loyal", rows[0]["name"]);
			Assert.Equal("Sly", rows[1]["name"]);
		}

		[Fact]
		public void BadRowsFailTheWayTheManagersExpect()
		{
			// A row wider than its header aborts the load.
			Assert.ThrowsAny<ArgumentException>(() => LoadAssetsSync.loadCsvFromString("id\nint\nc\n1,2\n"));
			// Two columns of one name abort it on the first data row.
			Assert.ThrowsAny<ArgumentException>(() => LoadAssetsSync.loadCsvFromString("id,id\nint,int\nc,c\n1,2\n"));
			// A shorter row loads without its trailing columns.
			List<Dictionary<string, string>> rows = LoadAssetsSync.loadCsvFromString("id,name\nint,string\nc,c\n7\n");
			Assert.Single(rows);
			Assert.False(rows[0].ContainsKey("name"));
		}

		[Fact]
		public void AMonsterRowWithAnEmptySoulPartCellLoads()
		{
			string table = UnityEngine.AssetBundle.LoadFromFile(System.IO.Path.Combine(Start.Scenes.FindRepoRoot(), "assets/www/v1.0.0.0/AssetBundles/Android/t_monster_type.unity3d")).LoadAsset<UnityEngine.TextAsset>("t_monster_type").text;
			Dictionary<string, string> row = LoadAssetsSync.loadCsvFromString(table)[0];
			row["soul_id"] = "";

			Assert.Empty(new MonsterType(row).m_DropSoul);
		}
	}
}
