/*
 * Runs a menu with three locked entries, each with its own popup. An Unlock button opens a popup,
 * Close hides it, and Confirm hides both the popup and its lock. PopAA pairs with lock1, PopBB
 * with lock2 and PopCC with lock3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {
    public GameObject lock1;
    public GameObject lock2;
    public GameObject lock3;

    public GameObject PopAA;
    public GameObject PopBB;
    public GameObject PopCC;
    public void Start()
    {

    }
    /// <summary>
    /// Loads a scene by build index, with the index set on the calling UI button.
    /// </summary>
    public void LevelButton(int index)
    {
        SceneManager.LoadScene(index);
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void UnlockButtonA()
    {
        PopAA.SetActive(true);
        
    }
    public void CloseUnlockButtonA()
    {
        PopAA.SetActive(false);
    }
    public void UnlockButtonB()
    {
        PopBB.SetActive(true);
    }
    public void UnlockButtonC()
    {
        PopCC.SetActive(true);
    }
    public void CloseUnlockButtonB()
    {
        PopBB.SetActive(false);
    }
    public void CloseUnlockButtonC()
    {
        PopCC.SetActive(false);
    }
    /// <summary>
    /// Unlock state lives only in the lock object's active flag; nothing here stores it anywhere
    /// else.
    /// </summary>
    public void ConfirmButtonA()
    {
        PopAA.SetActive(false);
        lock1.SetActive(false);
    }
    public void ConfirmButtonB()
    {
        PopBB.SetActive(false);
        lock2.SetActive(false);
    }
    public void ConfirmButtonC()
    {
        PopCC.SetActive(false);
        lock3.SetActive(false);
    }
}
