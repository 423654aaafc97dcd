/*
 * destr() adds one to DecorationBroken in the Statistics reached through Guney and destroys this
 * object; the one flag limits this to the first call.
 */
using UnityEngine;

public class decorDestr : MonoBehaviour
{
    // РАЗРУШАЕМЫЙ ДЕКОР
    public GameObject Guney;
    bool one;

    public void destr()
    {
        if (!one)
        {
            Guney.GetComponent<GuneyStats>().StatisticsScript.GetComponent<Statistics>().DecorationBroken++;
            Destroy(gameObject);
            one = true;
        }
    }
}
