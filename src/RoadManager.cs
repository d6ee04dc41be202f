/*
 * Builds the road as a chain of 24 segments, eight copies of each of three prefabs, each placed so
 * its start sits on the previous one's end. It recycles them as the player drives. Every segment
 * carries SmoothMove, which calls updateRoad once the player is 200 units past it, and updateRoad
 * moves the front segment of roadArr to the end of the chain. The first and last copies of the
 * third prefab get TriggerEnter and TriggerExit, which lower and raise the camera.
 */
using UnityEngine;

using System.Collections.Generic;

public class RoadManager : MonoBehaviour {

	private static int ROAD_SINGLE_NUM=8;
	
	private static int RoadNum=3;
	
	public GameObject Road1;
	public GameObject Road2;
	public GameObject Road3;

	public int mileAge;

	//临时存储road的数据
	public static GameObject road;
	private float r_x;
	private float r_y;

	public List<GameObject> roadArr=new List<GameObject>();

	private Vector3 startPos;

	/// <summary>
	/// World position of the end marker of the last placed segment; the next segment is placed from
	/// it.
	/// </summary>
	private Vector3 endPos;


	private static Vector3 _position;

	/// <summary>
	/// Offset from a prefab's origin to its start marker, set by getPos; adding it to endPos makes
	/// a new piece begin where the last one ended.
	/// </summary>
	private static Vector3 Pos_1;
	private static Vector3 Pos_2;
	private static Vector3 Pos_3;
	private static Vector3 Pos_4;

	// Use this for initialization
	void Start () {

		// The offsets must exist before the road is built.
		getPos();
		//删除前一次生成的场景
		if(GameObject.Find("Road")){
		
			Destroy(GameObject.Find("Road"));
		}
		InitRoad();
	}

	void InitRoad(){
	
		generateRoad();

	}

	public void reset(){
		
		generateRoad();
	}

	//清掉现有的所有道路
	void clearRoad(){
	
		foreach(GameObject target in roadArr){
		
			Destroy(target);
		}
	}

	void generateRoad(){

		clearRoad();

		if (roadArr != null) {
		
			roadArr.Clear();

		} else {
		
			roadArr=new List<GameObject>();
		}
	
		int roadId=0;

		for(int i=0;i<RoadNum;i++){
		
			GameObject[] gArr=new GameObject[ROAD_SINGLE_NUM];

			switch(i){
				case 0:r_x=0;r_y=180;break;
				case 1:r_x=270;r_y=0;break;
				case 2:r_x=0;r_y=180;break;
				case 3:r_x=0;r_y=0;break;
			}

			for(int j=0;j<ROAD_SINGLE_NUM;j++){
				

				if(i==0 &&j==0){

					// The very first segment anchors the chain at this fixed point.
					_position=new Vector3(0,19.5f,0);
				}else{
				
					if(i==0){
					
						_position=endPos+Pos_1;
					}
					if(i==1){
						
						_position=endPos+Pos_2;
					}
					if(i==2){
						
						_position=endPos+Pos_3;
					}
					if(i==3){
						
						_position=endPos+Pos_4;
					}
				}
				
				Quaternion _rotation = Quaternion.Euler (r_x, r_y, 0);

				//ID从1开始而不是从0

				gArr[j]=this.getRoadByID(i+1,_position,Quaternion.Euler (0, 0, 0));
				if(i==2){
					
					if(j==0){
						
						gArr[j].transform.FindChild("Cube").gameObject.AddComponent<TriggerEnter>();
					}
					if(j==ROAD_SINGLE_NUM-1){
						
						gArr[j].transform.FindChild("Cube").gameObject.AddComponent<TriggerExit>();
					}
				}

				gArr[j].GetComponent<SmoothMove>().type=i+1;

				gArr[j].GetComponent<SmoothMove>().index=j;

				roadId++;

				roadArr.Add(gArr[j]);
			}
		}
	}
	
	//根据id生成道路
	GameObject getRoadByID(int id,Vector3 position,Quaternion rotation){
		
		if(id==1){
			
			road=(GameObject)Instantiate(Road1,position,rotation);
			
		}else if(id==2){
			
			road=(GameObject)Instantiate(Road2,position,rotation);
			
		}else if(id==3){
			
			road=(GameObject)Instantiate(Road3,position,rotation);
			
		}

		// Updated on every spawn so the next piece chains onto this one.
		endPos=road.transform.FindChild("end").transform.position;

		return road;
	}
	
	public void updateRoad(int id,int index){
		
		// Always takes the front of the list, the segment placed longest ago.
		GameObject temp=roadArr[0];

		switch(id){
			case 1:temp.transform.position=endPos+Pos_1;break;
			case 2:temp.transform.position=endPos+Pos_2;break;
			case 3:temp.transform.position=endPos+Pos_3;break;
			case 4:temp.transform.position=endPos+Pos_4;break;
		}

		endPos=temp.transform.FindChild("end").transform.position;

		// Rotating the list keeps the next segment to recycle at the front.
		roadArr.RemoveAt(0);
		roadArr.Add(temp);
	}
	
	int[] getNextRoadIndex(int id,int index){
		
		int[] _arr;
		
		if(index==0){
			
			if(id==1){
				
				_arr=new int[]{RoadNum-1,ROAD_SINGLE_NUM-1};

			}else{
				
				_arr=new int[]{id-2,ROAD_SINGLE_NUM-1};
			}
			
		}else {
			
			_arr=new int[]{id-1,index-1};
		}
		
		
		return _arr;
	}

	void getPos(){

		Vector3 _road1=Road1.transform.FindChild("start").transform.position;
		Vector3 _road2=Road2.transform.FindChild("start").transform.position;
		Vector3 _road3=Road3.transform.FindChild("start").transform.position;

		Pos_1=Road1.transform.position-_road1;
		Pos_2=Road2.transform.position-_road2;
		Pos_3=Road3.transform.position-_road3;
	}
}
