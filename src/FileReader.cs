/*
 * Runs one-time setup for the game selected by m_id. Awake exposes this instance as m_fileReader,
 * spawns missing connection and keyboard prefabs, copies that game's connection settings into
 * Globals and colours the version label.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class FileReader : MonoBehaviour
{
	public List<string> fileLines;

	public GameObject objConnectivity;

	public GameObject keyboard;

	public int m_id;

	public int mkeyVal;

	public bool boolMobile = true;

	public static FileReader m_fileReader;

	private void Awake()
	{
		m_fileReader = this;
		Globals.m_gameIndex = m_id;
		// Globals.fileread stays set, so later Awake calls stop after updating the instance and
		// game index.
		if (Globals.fileread)
		{
			return;
		}
		Globals.fileread = true;
		// Clones that already exist are found by name and are not duplicated.
		if (GameObject.Find("CanvasServer(Clone)") == null)
		{
			Object.Instantiate(objConnectivity);
		}
		Globals.isMobile = false;
		if (GameObject.Find("Keyboard(Clone)") == null)
		{
			Object.Instantiate(keyboard);
		}
		Globals.IP = Globals.socketList[Globals.m_gameIndex].ip;
		print(Globals.IP + "  ----" + Globals.socketList[Globals.m_gameIndex].LogIn_Type);
		Globals.ServerPort = Globals.socketList[Globals.m_gameIndex].server_port;
		Globals.KRDBPort = Globals.socketList[Globals.m_gameIndex].krdb_port;
		Globals.ReportLink = Globals.socketList[Globals.m_gameIndex].reportLink;
		GameObject.Find("VText").transform.GetComponent<Text>().text = "Version" + Globals.GameVersion;
		// Only an IP containing this host substring turns the label green.
		if (Globals.IP.Contains("gameserver.example"))
		{
			GameObject.Find("VText").transform.GetComponent<Text>().color = Color.green;
		}
		else
		{
			GameObject.Find("VText").transform.GetComponent<Text>().color = Color.red;
		}
	}

	private void start()
	{
	}

	public void ReadFilePC(string filename)
	{
		StreamReader streamReader = File.OpenText(filename);
		string text = streamReader.ReadToEnd();
		// Lines keep any '\r'. For example, "a\nb\n" yields "a", "b" and "".
		fileLines = text.Split('\n').ToList();
		streamReader.Close();
	}
}
