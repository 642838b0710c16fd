/*
 * On Start, draws 1 or 2, since the integer upper bound is exclusive, and prints the case number;
 * neither case touches the hurdles array.
 */
using UnityEngine;

public class HurldeManagmentArray : MonoBehaviour
{
    public Transform[] hurdles;
    public int radno;
    // Start is called before the first frame update
    void Start()
    {
        HurldesManage();
    }

    public void HurldesManage()
    {
        int ran = Random.Range(1, 3);
        switch (ran)
        {
            case 1:
                print("Case:"+ ran);
                break;
            case 2:
                print("Case:" + ran);
                break;
            
        }
    }

}
