/*
 * Converts data for display: a TextMesh's rendered size, and an item note's text followed by its
 * bonus lines.
 */
using System.Linq;
using System.Text;
using UnityEngine;

using UnityEngine.UI;

public static class ConversionUtils
{
	public static Vector2 GetTextMeshSize(TextMesh textMesh)
	{
		var size = textMesh.GetComponent<Renderer>().bounds.size;
		// Scales the world-space bounds by 100, so a mesh 0.5 units wide gives 50.
		return new Vector2(size.x * 100, size.y * 100);
	}

	public static string ToDisplay(this DetailNote.Note note, ItemView item)
	{
		var str = new StringBuilder();
		str.Append(note.Details);

		if(item.UniqueBonusStatus != null)
		{
			var statusValue = ConversionTypeUtils.SubStatusToString(item.UniqueBonusStatus.Value) + " +" + item.UniqueBonusValue;
			str.Append("<color=orange>[★能力] " + statusValue + "</color>");
		}

		// A zero or negative combine bonus adds no tag, while the unique bonus is shown whenever
		// it has a value.
		if(item.CombineBonusValue > 0)
		{
			var statusValue = ConversionTypeUtils.SubStatusToString(item.CombineBonusType) + " +" + item.CombineBonusValue;
			str.Append("<color=orange>[強化補正] " + statusValue + "</color>");
		}
		

		return str.ToString();
	}
}
