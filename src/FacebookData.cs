/*
 * Holds the Facebook state for the current user, which is the invite list, excluded ids and three
 * maps of avatar textures. The constructor creates the dictionaries but leaves InviteTo null until
 * it is assigned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class FacebookData
{
	public List<String> InviteTo;
	public IDictionary<String, int> excludeID;
	public Texture avatarUser;
	public IDictionary<string, Texture> mapAvatarLocal;
	public IDictionary<string, Texture> mapAvatarMain;
	public IDictionary<string, Texture> mapAvatarInvite;
	
	public FacebookData()
	{
		mapAvatarLocal = new Dictionary<string, Texture>();
		mapAvatarMain = new Dictionary<string, Texture>();
		mapAvatarInvite = new Dictionary<string, Texture>();
		excludeID = new Dictionary<String, int>();
	}
	/// <summary>
	/// Scans InviteTo linearly and returns false when the list is null or has no entry that
	/// String.Compare treats as equal to the id.
	/// </summary>
	public bool CheckCheck( string _id )
	{
		if( InviteTo == null ) return false;
		for( int i = 0; i < InviteTo.Count; i ++ )
		{
			if( String.Compare( InviteTo[i], _id ) == 0 )
				return true;
		}
		return false;
	}
}
