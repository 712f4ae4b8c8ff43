/*
 * Keeps lines of text, each keyed by an integer slot, and shows them in slot order in a UILabel on
 * the same object. Each AddLine call replaces or adds one line, re-sorts the list and rebuilds the
 * whole label text. Start registers the static instance and seeds a header at slots -2 and -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugReadout : MonoBehaviour
{
	private class DebugToken
	{
		private int location;

		private string text = string.Empty;

		public int Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public DebugToken(int l, string t)
		{
			location = l;
			text = t;
		}
	}

	private static DebugReadout instance;

	private UILabel myLabel;

	private List<DebugToken> tokens = new List<DebugToken>();

	public static DebugReadout Instance
	{
		get
		{
			return instance;
		}
	}

	private void Start()
	{
		instance = this;
		myLabel = GetComponent<UILabel>();
		AddLine(-2, "Debug Log");
		AddLine(-1, "---------");
		// The closing rule sits at a very high slot, so caller lines with smaller slots sort above
		// it.
		AddLine(9999999, "---------");
	}

	public void AddLine(int index, string text)
	{
		DebugToken newToken = new DebugToken(index, text);
		bool replaced = false;
		// The loop does not stop at the first match. It keeps one line per slot: adding slot 5
		// twice replaces the first text.
		for (int i = 0; i < tokens.Count; i++)
		{
			if (tokens[i].Location == index)
			{
				tokens[i] = newToken;
				replaced = true;
			}
		}
		if (!replaced)
		{
			tokens.Add(newToken);
		}
		SortList();
		UpdateDebugReadout();
	}

	private void SortList()
	{
		tokens.Sort((DebugToken t1, DebugToken t2) => t1.Location.CompareTo(t2.Location));
	}

	private void UpdateDebugReadout()
	{
		string text = string.Empty;
		foreach (DebugToken token in tokens)
		{
			text = text + token.Text + "\n";
		}
		myLabel.text = text;
	}
}
