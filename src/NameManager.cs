/*
 * Produces random racer names from a newline-separated text resource, avoiding the last five base
 * names picked and then randomly restyling each pick. Init must load the list before any name is
 * requested.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public static class NameManager
{
	private static string[] baseNames;
	
	private static string[] xxDecorators = new string[] { "xXx", "Xx", "xX", "x", "X" };
	private static string[] ooDecorators = new string[] { "oOo", "Oo", "oO", "o", "O" };
	
	private static Queue<string> lastUsedNames = new Queue<string>();
	
	public static void Init()
	{
		baseNames = (Resources.Load("Common/Text/names") as TextAsset).text.Split(new char[] { '\n' });
	}
	
	public static string[] GetRandomNames(int count)
	{
		string[] names = new string[count];
		
		for (int i = 0; i < count; i++)
		{
			names[i] = GetRandomName();
		}
		
		return names;
	}

	public static string GetRandomName()
	{
		string uniqueName;
		
        // Draws again while the pick was used recently, but stops once the queue is as long as the
        // list, so a short list cannot loop forever; e.g. with three names and three queued, any
        // pick is kept.
        while (
            lastUsedNames.Contains(uniqueName = baseNames.GetRandom()) &&
            lastUsedNames.Count < baseNames.Length
        );
		
		lastUsedNames.Enqueue(uniqueName);
		
		// The queue keeps at most five recent picks.
		if (lastUsedNames.Count > 5)
		{
			lastUsedNames.Dequeue();
		}
		
		return DecorateName(uniqueName);
	}
	
	public static string DecorateName(string name)
	{
		StringBuilder newName = new StringBuilder();
		
		// One name in ten gets random per-letter capitals; of the rest, one in three gets its
		// first or last letter capitalised.
		if (Random.Range(0, 10) == 0)
		{
			char[] letters = name.ToCharArray();
			
			for (int i = 0; i < letters.Length; i++)
			{
				if (Random.Range(0, 2) == 0)
				{
					newName.Append(char.ToUpper(letters[i]));
				}
				else
				{
					newName.Append(letters[i]);
				}
			}
		}
		else if (Random.Range(0, 3) == 0)
		{
			newName.Append(name);
			
			if (Random.Range(0, 2) == 0)
			{
				newName[0] = char.ToUpper(newName[0]);
			}
			else
			{
				newName[newName.Length - 1] = char.ToUpper(newName[newName.Length - 1]);
			}
		}
		else
		{
			newName.Append(name);
		}
		
		if (Random.Range(0, 8) == 0)
		{
			// The upper bound of the int Range is exclusive, so the number is 1 to 2013.
			newName.Append(Random.Range(1, 2014));
		}
		
		if (Random.Range(0, 10) == 0)
		{
			string decorator;
			
			if (Random.Range(0, 4) == 0)
			{
				decorator = ooDecorators.GetRandom();
			}
			else
			{
				decorator = xxDecorators.GetRandom();
			}
			
			// The same decorator wraps both ends after any number, e.g. "xXspeed42xX"; about a
			// quarter of these use an oo style.
			newName.Insert(0, decorator).Append(decorator);
		}
		
		return newName.ToString();
	}
}
