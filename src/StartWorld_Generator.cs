/*
 * Keeps a set of twenty candy objects at fixed starting positions whenever the player is far from
 * this object. Each frame Update measures the player's distance to this transform, and once it is
 * 50 units or more it writes a hard-coded world position into every candy's transform, so any
 * candy moved or collected nearer the player is put back. Nothing is stored between frames; the
 * reset repeats every frame while the player stays far away.
 */
using UnityEngine;

public class StartWorld_Generator : MonoBehaviour {
    
    public GameObject player;

    public GameObject SW_Candy1,SW_Candy2,SW_Candy3,SW_Candy4,SW_Candy5,SW_Candy6,SW_Candy7,SW_Candy8,SW_Candy9,SW_Candy10;
    public GameObject SW_Candy11,SW_Candy12,SW_Candy13,SW_Candy14,SW_Candy15,SW_Candy16,SW_Candy17,SW_Candy18,SW_Candy19,SW_Candy20;


    void Start () {
	
	}
	
	void Update () {

        // Straight-line distance in world units; at exactly 50 the reset already runs, and below
        // 50 the candies are left wherever they are.
        float dis = Vector3.Distance(player.transform.position, transform.position);
        if (dis >= 50)
        {
            // The first four candies sit in one column 4 units apart along z, from -1028.901 to
            // -1016.901, all at the same height.
            SW_Candy1.transform.position = new Vector3(-3.439596f, -7.586529f, -1028.901f);
            SW_Candy2.transform.position = new Vector3(-3.439596f, -7.586529f, -1024.901f);
            SW_Candy3.transform.position = new Vector3(-3.439596f, -7.586529f, -1020.901f);
            SW_Candy4.transform.position = new Vector3(-3.439596f, -7.586529f, -1016.901f);

            SW_Candy5.transform.position = new Vector3(-3.439596f, -7.586529f, -855.5728f);
            SW_Candy6.transform.position = new Vector3(-3.439596f, -7.586529f, -850.7963f);
            SW_Candy7.transform.position = new Vector3(-3.439596f, -7.586529f, -847.1226f);
            SW_Candy8.transform.position = new Vector3(-3.439596f, -7.586529f, -843.5728f);
            SW_Candy9.transform.position = new Vector3(-3.439596f, -7.586529f, -840.5728f);

            // Candies are grouped by x value: candies one to nine share one x, ten to twelve
            // another, and thirteen to twenty a third, each group spaced along z.
            SW_Candy10.transform.position = new Vector3(-0.506755f, -7.586529f, -753.3307f);
            SW_Candy11.transform.position = new Vector3(-0.506755f, -7.586529f, -747.9838f);
            SW_Candy12.transform.position = new Vector3(-0.506755f, -7.586529f, -741.9728f);

            SW_Candy13.transform.position = new Vector3(2.568678f, -7.586529f, -895.9478f);
            SW_Candy14.transform.position = new Vector3(2.568678f, -7.586529f, -890.9478f);
            SW_Candy15.transform.position = new Vector3(2.568678f, -7.586529f, -885.9478f);
            SW_Candy16.transform.position = new Vector3(2.568678f, -7.586529f, -879.9478f);

            SW_Candy17.transform.position = new Vector3(2.568678f, -7.586529f, -693.0338f);
            SW_Candy18.transform.position = new Vector3(2.568678f, -7.586529f, -687.0338f);
            SW_Candy19.transform.position = new Vector3(2.568678f, -7.586529f, -681.0338f);
            SW_Candy20.transform.position = new Vector3(2.568678f, -7.586529f, -675.0338f);
        }

        
        
	}
}
