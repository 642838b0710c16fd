using System;
using UnityEngine;

public class CarController : MonoBehaviour {

    public GameObject carone, cartwo, carthree;

    /// <summary>
    /// Shared static speeds. cartwo and carthree both use speedtwo, so when either one wraps, the
    /// other's speed is re-rolled too.
    /// </summary>
    public static float speedone, speedtwo;

    void Start()
    {
        speedone = UnityEngine.Random.Range(4.5f, 8.5f);
        speedtwo = UnityEngine.Random.Range(6.5f, 8.5f);
    }
	// Update is called once per frame
	void Update ()
    {
        // Back is in local space, so the world direction depends on each car's rotation. The wrap
        // checks expect carone and carthree to move toward -x and cartwo toward +x.
        carone.transform.Translate(Vector3.back * speedone * Time.deltaTime,Space.Self);
        cartwo.transform.Translate(Vector3.back * speedtwo * Time.deltaTime,Space.Self);
        carthree.transform.Translate(Vector3.back * speedtwo * Time.deltaTime,Space.Self);


        // On leaving x = ±48, the car jumps to the opposite edge in its own z lane with a new
        // random speed.
        if (carone.transform.position.x <= -48.0f)
        {
            carone.transform.position = new Vector3(48, -9, -773);
            speedone = UnityEngine.Random.Range(4.5f, 8.5f);
        }


        if (cartwo.transform.position.x >= 48.0f)
        {
            cartwo.transform.position = new Vector3(-48, -9, -144);
            speedtwo = UnityEngine.Random.Range(6.5f, 8.5f);
        }

        if (carthree.transform.position.x <= -48.0f)
        {
            carthree.transform.position = new Vector3(48, -9, 187);
            speedtwo = UnityEngine.Random.Range(6.5f, 8.5f);
        }
	}
}
