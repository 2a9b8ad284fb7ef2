/*
 * Drops a random prefab every timeInterval plus or minus one second, with the first drop after 0.5
 * to 1.5 s. Each prefab lands at a random x to the left or right of the spawner and is turned to a
 * random angle about z.
 */
using UnityEngine;

public class StuffsSpawner : MonoBehaviour {
	public float timeInterval = 3;
	public float width = 3;
	public float centerWidth = 1;
	public GameObject[] stuffPrefabs;

	float t;
	float endTimeInterval = 1;
	void Start () {
		endTimeInterval = Random.Range(0.5f, 1.5f);		
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if(t > endTimeInterval) {
			DropAStuff();
			endTimeInterval = this.timeInterval + Random.Range(-1f, 1f);
			t = 0;
		}
	}

	void DropAStuff() {
		GameObject go = stuffPrefabs[Random.Range(0, stuffPrefabs.Length)];
		// Drops stay out of the centre band: width 3 and centerWidth 1 give outWidth 1, so a drop
		// lands 0.5 to 1.5 to either side.
		float outWidth = (width - centerWidth) * 0.5f;
		float randomWidth = Random.Range(0.0f, outWidth) ;
		float sideWidth = randomWidth + centerWidth*0.5f;
		float finalSideWidth = Random.Range(0,2) != 1? -sideWidth : sideWidth;
		Vector3 position = transform.position;
		position.x += finalSideWidth;
		Instantiate(go, position , Quaternion.Euler(0,0 ,Random.Range(0.0f, 360f)));
	}
}
