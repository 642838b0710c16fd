/*
 * Places 21 hurdle transforms along the z axis in one of eight fixed orders, and separately shows
 * a random pair from a second set of hurdles at the two ends of that track. Start calls
 * HurdleSwap, which first puts every hurdle on a default grid through IntialPosition and then lets
 * the drawn case move hurdles onto other grid slots. In every case the 21 z slots, 60 apart from
 * -900 to 300, end up holding exactly one hurdle each, while some hurdles also get a sideways x
 * offset. LastTwoHurdle works on its own array: it hides all entries, then enables and places two
 * of them. The random field is scratch space shared by both methods.
 */
using UnityEngine;

public class HurdleManagment : MonoBehaviour
{
    /// <summary>
    /// The 21 track hurdles, assigned in the Inspector. Each one must be set, because
    /// IntialPosition writes to all of them on every HurdleSwap. The default z of hn is -900 + 60 ×
    /// (n − 1), so h1 sits at -900, h16 at 0 and h21 at 300.
    /// </summary>
    public Transform h1;
    public Transform h2;
    public Transform h3;
    public Transform h4;
    public Transform h5;
    public Transform h6;
    public Transform h7;
    public Transform h8;
    public Transform h9;
    public Transform h10;
    public Transform h11;
    public Transform h12;
    public Transform h13;
    public Transform h14;
    public Transform h15;
    public Transform h16;
    public Transform h17;
    public Transform h18;
    public Transform h19;
    public Transform h20;
    public Transform h21;
    /// <summary>
    /// Extra hurdles that LastTwoHurdle places at the track ends. Its hiding loop handles any
    /// length, but the switch indexes up to 5, so the array needs at least six entries or some
    /// cases throw IndexOutOfRangeException.
    /// </summary>
    public Transform[] lasttwohurdle;
    /// <summary>
    /// Holds the latest draw from LastTwoHurdle or HurdleSwap. Each method overwrites it before
    /// reading it, so no value carries over between calls.
    /// </summary>
    int random;
    // Start is called before the first frame update
    void Start()
    {
        // Chooses and applies one track layout when the object starts.
        HurdleSwap();
    }
    /// <summary>
    /// Resets all 21 hurdles to x 0 and y -8 on z slots 60 apart, from -900 for h1 up to 300 for
    /// h21. Because x is set to 0 as well, this also clears any sideways offset an earlier layout
    /// gave a hurdle.
    /// </summary>
    void IntialPosition()
    {
        this.h1.transform.position = new Vector3(0, -8, -900);
        this.h2.transform.position = new Vector3(0, -8, -840);
        this.h3.transform.position = new Vector3(0, -8, -780);
        this.h4.transform.position = new Vector3(0, -8, -720);
        this.h5.transform.position = new Vector3(0, -8, -660);
        this.h6.transform.position = new Vector3(0, -8, -600);
        this.h7.transform.position = new Vector3(0, -8, -540);
        this.h8.transform.position = new Vector3(0, -8, -480);
        this.h9.transform.position = new Vector3(0, -8, -420);
        this.h10.transform.position = new Vector3(0, -8, -360);
        this.h11.transform.position = new Vector3(0, -8, -300);
        this.h12.transform.position = new Vector3(0, -8, -240);
        this.h13.transform.position = new Vector3(0, -8, -180);
        this.h14.transform.position = new Vector3(0, -8, -120);
        this.h15.transform.position = new Vector3(0, -8, -60);
        this.h16.transform.position = new Vector3(0, -8, 0);
        this.h17.transform.position = new Vector3(0, -8, 60);
        this.h18.transform.position = new Vector3(0, -8, 120);
        this.h19.transform.position = new Vector3(0, -8, 180);
        this.h20.transform.position = new Vector3(0, -8, 240);
        this.h21.transform.position = new Vector3(0, -8, 300);
    }
    /// <summary>
    /// Hides every entry of lasttwohurdle, then enables two distinct entries chosen by a random
    /// case. One goes to z 350, 50 past the last grid slot at 300, and the other to z -960, one
    /// 60-step before the first slot at -900. For example, a draw of 6 shows entries 2 and 5, with
    /// 2 at the far end and 5 at the near end.
    /// </summary>
    public void LastTwoHurdle()
    {
        // The integer overload of Random.Range excludes the upper bound, so this yields 1 to 9.
        random = Random.Range(1, 10);
        // Deactivating everything first keeps only the new pair visible. Without it, the pair
        // enabled on an earlier call would stay shown alongside the new one.
        for(int i =0; i < lasttwohurdle.Length; i++)
        {
            lasttwohurdle[i].gameObject.SetActive(false);
        }
        // As (far end, near end), the nine cases use the pairs (1,0), (2,3), (4,5), (0,5), (1,4),
        // (2,5), (3,4), (2,0) and (3,1).
        switch(random)
        {
            // Case 1 is the only case that changes y, to -7.9, and it puts its near-end hurdle off
            // centre at x 4. Case 4 likewise shifts its far-end hurdle to x -4. All other
            // placements use x 0 and y -8.
            case 1:
                lasttwohurdle[0].gameObject.SetActive(true);
                lasttwohurdle[1].gameObject.SetActive(true);
                lasttwohurdle[0].position = new Vector3(4,-7.9f,-960);
                lasttwohurdle[1].position = new Vector3(0, -8, 350);
                break;
            case 2:
                lasttwohurdle[2].gameObject.SetActive(true);
                lasttwohurdle[3].gameObject.SetActive(true);
                lasttwohurdle[2].position = new Vector3(0, -8, 350);
                lasttwohurdle[3].position = new Vector3(0, -8, -960);
                break;
            case 3:
                lasttwohurdle[4].gameObject.SetActive(true);
                lasttwohurdle[5].gameObject.SetActive(true);
                lasttwohurdle[4].position = new Vector3(0, -8, 350);
                lasttwohurdle[5].position = new Vector3(0, -8, -960);
                break;
            case 4:
                lasttwohurdle[0].gameObject.SetActive(true);
                lasttwohurdle[5].gameObject.SetActive(true);
                lasttwohurdle[0].position = new Vector3(-4, -8, 350);
                lasttwohurdle[5].position = new Vector3(0, -8, -960);
                break;
            case 5:
                lasttwohurdle[1].gameObject.SetActive(true);
                lasttwohurdle[4].gameObject.SetActive(true);
                lasttwohurdle[1].position = new Vector3(0, -8, 350);
                lasttwohurdle[4].position = new Vector3(0, -8, -960);
                break;
            case 6:
                lasttwohurdle[2].gameObject.SetActive(true);
                lasttwohurdle[5].gameObject.SetActive(true);
                lasttwohurdle[2].position = new Vector3(0, -8, 350);
                lasttwohurdle[5].position = new Vector3(0, -8, -960);
                break;
            case 7:
                lasttwohurdle[3].gameObject.SetActive(true);
                lasttwohurdle[4].gameObject.SetActive(true);
                lasttwohurdle[3].position = new Vector3(0, -8, 350);
                lasttwohurdle[4].position = new Vector3(0, -8, -960);
                break;
            case 8:
                lasttwohurdle[2].gameObject.SetActive(true);
                lasttwohurdle[0].gameObject.SetActive(true);
                lasttwohurdle[2].position = new Vector3(0, -8, 350);
                lasttwohurdle[0].position = new Vector3(0, -8, -960);
                break;
            case 9:
                lasttwohurdle[3].gameObject.SetActive(true);
                lasttwohurdle[1].gameObject.SetActive(true);
                lasttwohurdle[3].position = new Vector3(0, -8, 350);
                lasttwohurdle[1].position = new Vector3(0, -8, -960);
                break;
        }
    }
    /// <summary>
    /// Chooses one of eight track layouts. Every hurdle is first reset to its default slot. Cases 2
    /// to 8 then rewrite the position of 20 hurdles. The single hurdle a case leaves out keeps its
    /// default slot, and no other hurdle in that case takes that slot, so the 21 slots stay filled
    /// once each.
    /// </summary>
    public void HurdleSwap()
    {
        // The integer Random.Range excludes 9, so the draw is 1 to 8 and every case below can
        // occur. No default branch is needed.
        random = Random.Range(1, 9);
        // This reset must come before the switch. The hurdle each case omits relies on it for its
        // position; without it, that hurdle would keep its spot from the previous layout and could
        // share a slot with another hurdle.
        IntialPosition();
        switch(random)
            {
            // Keeps the default order, with h1 nearest at -900 through h21 farthest at 300.
            case 1:
                IntialPosition();
                break;
            // Reverses the default order: hn takes the slot of h(22 − n). For example, h1 moves to
            // 300 and h21 to -900, while h11, the middle hurdle, is left out and stays at -300.
            // h14 is also shifted to x 4.31.
            case 2:
                this.h1.transform.position = new Vector3(0, -8, 300);
                this.h21.transform.position = new Vector3(0, -8, -900);

                this.h2.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(0, -8, -840);

                this.h3.transform.position = new Vector3(0, -8, 180);
                this.h19.transform.position = new Vector3(0, -8, -780);

                this.h4.transform.position = new Vector3(0, -8, 120);
                this.h18.transform.position = new Vector3(0, -8, -720);
  
                this.h5.transform.position = new Vector3(0, -8,60 );
                this.h17.transform.position = new Vector3(0, -8, -660);

                this.h6.transform.position = new Vector3(0, -8, 0);
                this.h16.transform.position = new Vector3(0, -8, -600);

                this.h7.transform.position = new Vector3(0, -8, -60);
                this.h15.transform.position = new Vector3(0, -8, -540);

                this.h8.transform.position = new Vector3(0, -8, -120);
                this.h14.transform.position = new Vector3(4.31f, -8, -480);

                this.h9.transform.position = new Vector3(0, -8, -180);
                this.h13.transform.position = new Vector3(0, -8, -420);

                this.h10.transform.position = new Vector3(0, -8, -240);
                this.h12.transform.position = new Vector3(0, -8, -360);
                break;
            // Swaps hurdles in pairs across the track. h9 is left out and keeps -420. Sideways
            // offsets go to h16 (4), h20 (4), h13 (-5), h14 (4.31) and h18 (-4).
            case 3:
                this.h1.transform.position = new Vector3(0, -8, -360);
                this.h10.transform.position = new Vector3(0, -8, -900);

                this.h2.transform.position = new Vector3(0, -8, 0);
                this.h16.transform.position = new Vector3(4, -8, -840);

                this.h3.transform.position = new Vector3(0, -8, -480);
                this.h8.transform.position = new Vector3(0, -8, -780);

                this.h4.transform.position = new Vector3(0, -8, -540);
                this.h7.transform.position = new Vector3(0, -8, -720);
                
                this.h5.transform.position = new Vector3(0, -8, -600);
                this.h6.transform.position = new Vector3(0, -8, -660);

                this.h11.transform.position = new Vector3(0, -8, 300);
                this.h21.transform.position = new Vector3(0, -8, -300);

                this.h12.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(4, -8, -240);

                this.h13.transform.position = new Vector3(-5, -8, 180);
                this.h19.transform.position = new Vector3(0, -8, -180);

                this.h14.transform.position = new Vector3(4.31f, -8, 120);
                this.h18.transform.position = new Vector3(-4, -8, -120);

                this.h15.transform.position = new Vector3(0, -8, 60);
                this.h17.transform.position = new Vector3(0, -8, -60);
                break;
            // Swaps each neighbouring pair, h1 with h2, h3 with h4 and so on up to h19 with h20,
            // so each hurdle moves by one 60-step slot. h21 is left out and stays at 300, and h11
            // is offset to x 4.
            case 4:
                this.h1.transform.position = new Vector3(0, -8, -840);
                this.h2.transform.position = new Vector3(0, -8, -900);

                this.h3.transform.position = new Vector3(0, -8, -720);
                this.h4.transform.position = new Vector3(0, -8, -780);

                this.h5.transform.position = new Vector3(0, -8, -600);
                this.h6.transform.position = new Vector3(0, -8, -660);

                this.h7.transform.position = new Vector3(0, -8, -480);
                this.h8.transform.position = new Vector3(0, -8, -540);

                this.h9.transform.position = new Vector3(0, -8, -360);
                this.h10.transform.position = new Vector3(0, -8, -420);
  
                this.h11.transform.position = new Vector3(4, -8, -240);
                this.h12.transform.position = new Vector3(0, -8, -300);

                this.h13.transform.position = new Vector3(0, -8, -120);
                this.h14.transform.position = new Vector3(0, -8, -180);

                this.h15.transform.position = new Vector3(0, -8, 0);
                this.h16.transform.position = new Vector3(0, -8, -60);

                this.h17.transform.position = new Vector3(0, -8, 120);
                this.h18.transform.position = new Vector3(0, -8, 60);

                this.h19.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(0, -8, 180);
                break;
            // h18 is left out and keeps 120; the rest are rearranged in pairs. h9 is the only
            // hurdle shifted sideways, to x -5.
            case 5:
                this.h1.transform.position = new Vector3(0, -8, -660);
                this.h5.transform.position = new Vector3(0, -8, -900);

                this.h2.transform.position = new Vector3(0, -8, -720);
                this.h4.transform.position = new Vector3(0, -8, -840);

                this.h3.transform.position = new Vector3(0, -8, -480);
                this.h8.transform.position = new Vector3(0, -8, -780);
                
                this.h6.transform.position = new Vector3(0, -8, -360);
                this.h10.transform.position = new Vector3(0, -8, -600);

                this.h7.transform.position = new Vector3(0, -8, -420);
                this.h9.transform.position = new Vector3(-5, -8, -540);

                this.h11.transform.position = new Vector3(0, -8, -60);
                this.h15.transform.position = new Vector3(0, -8, -300);

                this.h12.transform.position = new Vector3(0, -8, -120);
                this.h14.transform.position = new Vector3(0, -8, -240);

                this.h13.transform.position = new Vector3(0, -8, 300);
                this.h21.transform.position = new Vector3(0, -8, -180);

                this.h16.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(0, -8, 0);

                this.h17.transform.position = new Vector3(0, -8, 180);
                this.h19.transform.position = new Vector3(0, -8, 60);
                break;
            // h3 is left out and keeps -780. Sideways offsets go to h16 (4), h8 (-4), h9 (-5) and
            // h14 (4.31).
            case 6:
                this.h1.transform.position = new Vector3(0, -8, -180);
                this.h13.transform.position = new Vector3(0, -8, -900);

                this.h2.transform.position = new Vector3(0, -8, -720);
                this.h4.transform.position = new Vector3(0, -8, -840);

                this.h5.transform.position = new Vector3(0, -8, 0);
                this.h16.transform.position = new Vector3(4, -8, -660);

                this.h6.transform.position = new Vector3(0, -8, 300);
                this.h21.transform.position = new Vector3(0, -8, -600);

                this.h7.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(0, -8, -540);

                this.h8.transform.position = new Vector3(-4, -8, 180);
                this.h19.transform.position = new Vector3(0, -8, -480);

                this.h9.transform.position = new Vector3(-5, -8, 120);
                this.h18.transform.position = new Vector3(0, -8, -420);

                this.h10.transform.position = new Vector3(0, -8, 60);
                this.h17.transform.position = new Vector3(0, -8, -360);

                this.h11.transform.position = new Vector3(0, -8, -60);
                this.h15.transform.position = new Vector3(0, -8, -300);

                this.h12.transform.position = new Vector3(0, -8, -120);
                this.h14.transform.position = new Vector3(4.31f, -8, -240);
                break;
            // h6 is left out and keeps -600. h20 (4), h14 (8) and h18 (4) are shifted sideways,
            // with h14 the furthest off centre.
            case 7:
                this.h1.transform.position = new Vector3(0, -8, -420);
                this.h9.transform.position = new Vector3(0, -8, -900);

                this.h2.transform.position = new Vector3(0, -8, -240);
                this.h12.transform.position = new Vector3(0, -8, -840);

                this.h3.transform.position = new Vector3(0, -8, -180);
                this.h13.transform.position = new Vector3(0, -8, -780);

                this.h4.transform.position = new Vector3(0, -8, 60);
                this.h17.transform.position = new Vector3(0, -8, -720);

                this.h5.transform.position = new Vector3(0, -8, -60);
                this.h15.transform.position = new Vector3(0, -8, -660);

                this.h7.transform.position = new Vector3(0, -8, -480);
                this.h8.transform.position = new Vector3(0, -8, -540);

                this.h10.transform.position = new Vector3(0, -8, 300);
                this.h21.transform.position = new Vector3(0, -8, -360);

                this.h11.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(4, -8, -300);

                this.h14.transform.position = new Vector3(8, -8, 180);
                this.h19.transform.position = new Vector3(0, -8, -120);

                this.h16.transform.position = new Vector3(0, -8, 120);
                this.h18.transform.position = new Vector3(4, -8, 0);
                break;
            // h13 is left out and keeps -180. Only h14 is shifted sideways, to x 4.31.
            case 8:
                this.h1.transform.position = new Vector3(0, -8, 240);
                this.h20.transform.position = new Vector3(0, -8, -900);

                this.h2.transform.position = new Vector3(0, -8, -300);
                this.h11.transform.position = new Vector3(0, -8, -840);

                this.h3.transform.position = new Vector3(0, -8, -120);
                this.h14.transform.position = new Vector3(4.31f, -8, -780);
                
                this.h4.transform.position = new Vector3(0, -8, -360);
                this.h10.transform.position = new Vector3(0, -8, -720);
                
                this.h5.transform.position = new Vector3(0, -8, 180);
                this.h19.transform.position = new Vector3(0, -8, -660);
                
                this.h6.transform.position = new Vector3(0, -8, 0);
                this.h16.transform.position = new Vector3(0, -8, -600);
                
                this.h7.transform.position = new Vector3(0, -8, 60);
                this.h17.transform.position = new Vector3(0, -8, -540);

                this.h8.transform.position = new Vector3(0, -8, 300);
                this.h21.transform.position = new Vector3(0, -8, -480);

                this.h9.transform.position = new Vector3(0, -8, -60);
                this.h15.transform.position = new Vector3(0, -8, -420);

                this.h12.transform.position = new Vector3(0, -8, 120);
                this.h18.transform.position = new Vector3(0, -8, -240);
                break;
        }        
    }
}
