/*
 * Loads one stage's grid from an XML map file when constructed, chosen by the current chapter and
 * stage. It reads the row and column counts, copies them into the GameManager's GMInformation,
 * then allocates per-cell arrays of row*column entries. Each "Map" node fills the cell at its
 * index attribute. Cells with special markers are gathered into lists that are stored in the data
 * hashtable, and the accessors hand out the arrays themselves rather than copies.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System;

public class DataManager {
	string content;
	public Hashtable data = new Hashtable();
	ArrayList[] mMapDirectionData; // 길찾기 맵에 대한 정보
	ArrayList[] mMapOneWayDirectionData; // 맵에 대한 일방통행 정보
	/// <summary>
	/// Per-cell attribute: cells with no Map node stay 0, listed cells become NORMAL, and cloud
	/// cells become NOPE.
	/// </summary>
	int[] mMapAttribute;
	/// <summary>
	/// Character id per cell, or 0 where no character node exists.
	/// </summary>
	int[] mMapCharObject;

	public int _mRow;
	public int _mColumn;

	public int _star ;

	public DataManager()
	{
		UnityEngine.Debug.Log("LoadFile");
		// The constructor needs a GameObject named GameManager with a GMInformation component and
		// a MainManager instance, because the file is read here.
		ReadMapData();
	}

	void ReadMapData(){
		GMInformation gm = GameObject.Find("GameManager").GetComponent<GMInformation>();

		XmlDocument doc = new XmlDocument();
		// A null resolver stops the document from loading external resources referenced by the
		// file.
		doc.XmlResolver = null;
		// Example: chapter 1, stage 3 reads "<persistentDataPath>/Map/C1S3.xml".
		using (XmlTextReader reader = new XmlTextReader(Application.persistentDataPath + "/Map/C"+MainManager.Instance.chapter+"S"+MainManager.Instance.stage+".xml")) {
			reader.XmlResolver = null;
			doc.Load(reader);
		}
		XmlNode node = doc.SelectSingleNode("Game");
		_mRow = Convert.ToInt32 (node.Attributes.GetNamedItem ("row").Value);
		_mColumn = Convert.ToInt32 (node.Attributes.GetNamedItem ("column").Value);
		gm.column = _mColumn;
		gm.row = _mRow;

		// Every index attribute must lie in 0..row*column-1, or the array writes below throw.
		mMapAttribute = new int[_mRow * _mColumn];
		mMapCharObject = new int[_mColumn * _mRow];
		mMapDirectionData = new ArrayList[_mColumn * _mRow];
		mMapOneWayDirectionData = new ArrayList[_mColumn * _mRow];

		XmlNodeList nodeList = node.SelectNodes("Map");
		ArrayList stickedList = new ArrayList();
		ArrayList cloudList = new ArrayList();
		ArrayList onewayPosList = new ArrayList();
		ArrayList linkedList = new ArrayList();
		ArrayList targetList = new ArrayList();
		ArrayList portalList = new ArrayList();

		foreach(XmlNode temp in nodeList){
			int index = Convert.ToInt32 (temp.Attributes.GetNamedItem ("index").Value);
			mMapAttribute [index] = (int)gBlcokAttr.NORMAL;

			if (temp.SelectSingleNode ("character") != null) {
				mMapCharObject[index] =  Convert.ToInt32 (temp.SelectSingleNode ("character").FirstChild.Value);
			}
			XmlNodeList directionnodeList = temp.SelectNodes ("direction");
			foreach (XmlNode direction in directionnodeList) {
				// Direction lists are created only when needed, so cells without direction nodes
				// stay null and readers must check for it.
				if (mMapDirectionData [index] == null) {
					mMapDirectionData [index] = new ArrayList ();
				}
				mMapDirectionData [index].Add (Convert.ToInt32 (direction.FirstChild.Value));
			}
			if (temp.SelectSingleNode ("sticked") != null) {
				stickedList.Add (index);
			}
			if( temp.SelectSingleNode("goal") != null ){
				// Hashtable.Add throws on a second goal node, so a map may hold only one goal.
				data.Add ("goal",index);
			}
			if( temp.SelectSingleNode("cloud") != null )
			{
				cloudList.Add (index);
				mMapAttribute [index] = (int)gBlcokAttr.NOPE;
			}

			if (temp.SelectSingleNode ("oneway") != null) {
				onewayPosList.Add (index);
			}

			XmlNodeList onewaynodeList = temp.SelectNodes ("oneway");
			foreach (XmlNode oneway in onewaynodeList) {
				if (mMapOneWayDirectionData [index] == null) {
					mMapOneWayDirectionData [index] = new ArrayList ();
				}
				mMapOneWayDirectionData [index].Add (Convert.ToInt32 (oneway.FirstChild.Value));
			}
			if (temp.SelectSingleNode ("linked") != null) {
				linkedList.Add (index);
				// linkedList and targetList grow together, so position i in each forms one source
				// and target pair.
				int targetpos = Convert.ToInt32 (temp.SelectSingleNode ("linked").FirstChild.Value);
				targetList.Add (targetpos);
				Debug.Log ("!!!");
				Debug.Log ("POS : "+index);
				Debug.Log ("!!!");
			}
			if( temp.SelectSingleNode("portal") != null )
			{
				portalList.Add (index);
			}
		}
		// Star is optional and stays 0 when absent.
		if (node.SelectSingleNode ("star") != null) {
			_star = Convert.ToInt32(node.SelectSingleNode ("star").FirstChild.Value);
			Debug.Log ("star"+_star);
		}
		data.Add ("sticked", stickedList);
		data.Add ("cloud", cloudList);
		data.Add ("oneway", onewayPosList);
		data.Add ("linked", linkedList);
		data.Add ("target",targetList);
		data.Add ("portal",portalList);

	}
	public int getColumn(){
		return _mColumn;
	}
	public int getRow(){
		return _mRow;
	}

	/// <summary>
	/// Returns the live array, so a caller's changes alter this map.
	/// </summary>
	public ArrayList[] mapdirectiondata  {
		get {
			return mMapDirectionData;
		}
	}

	public ArrayList[] maponewaydirectiondata  {
		get {
			return mMapOneWayDirectionData;
		}
	}
	public int[] mapattrbutedata {
		get{
			return mMapAttribute;
		}
	}
	public int[] getcharacterData{
		get{
			return mMapCharObject;
		}
	}

}
