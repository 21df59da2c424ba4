/*
 * Four handlers, each starting a Unibiller purchase of a different product id.
 */
using UnityEngine;

public class Store : MonoBehaviour {

    void ADD500()
    {
        Unibiller.initiatePurchase("rt.pack1");
    }

    void ADD5000()
    {
        Unibiller.initiatePurchase("rt.pack2");
    }

    void ADD50000()
    {
        Unibiller.initiatePurchase("rt.pack3");
    }

    void ADD500000()
    {
        Unibiller.initiatePurchase("rt.pack4");
    }


    

}
