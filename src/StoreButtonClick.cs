/*
 * Calls Buy plus the clicked button's name on the store object, so Pack6 calls BuyPack6.
 */
using UnityEngine;

public class StoreButtonClick : MonoBehaviour {

    public void OnButotnClick(GameObject button)
    {
        string FunctionName = "Buy" + button.name;
        GameObject.Find("StoreSript").SendMessage(FunctionName);
    }
}
