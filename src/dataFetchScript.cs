/*
 * On start, asks the DB component on the object named "DB" to fetch placement codes for this
 * Account and gameAbbrev.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour{

	private DB db;
	public WWW results;
	public string gameAbbrev = string.Empty;
	public string Account = string.Empty;
	
	void Start () {
		db = GameObject.Find("DB").GetComponentInChildren<DB>();
		results = db.GET("http://www.games-host.example/gamedata/"+ Account + ".php?ID=" + gameAbbrev);
	}
}
