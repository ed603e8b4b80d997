/*
 * Serializable record pairing a bet spot's object name with its amount.
 */
using System;
			
[Serializable]
public class ABCart 
{
	public string cartObject;
	public int betamt;
}
