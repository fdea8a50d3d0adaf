/*
 * Holds button handlers that move between scenes by build index or open store pages in the
 * browser. Most scene handlers load a scene and then call AdManager.Instance.ShowInterstitial.
 * _4FOUR and _8EIGHT load their scene without that call. The GAME handlers and UrlMORE each open a
 * fixed store address.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pagetopage : MonoBehaviour
{
    public void MENU()
    {
        // LoadScene only completes in a later frame, so the interstitial call below still runs
        // from the current scene.
        SceneManager.LoadScene(0);
        AdManager.Instance.ShowInterstitial();
    }
    public void MENU_MORE()
    {
        SceneManager.LoadScene(1);
        AdManager.Instance.ShowInterstitial();
    }
    public void MENU_HOLO()
    {
        SceneManager.LoadScene(2);
        AdManager.Instance.ShowInterstitial();
    }
    public void UrlMORE()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Solvarix");
    }
    public void GAME1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mellador.solvarix.catnoir");
    }
    public void GAME2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Superhero.Teldaza.FightingAz");
    }
    public void GAME3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mellador.solvarix.winx");
    }
    public void GAME4()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mellador.solvarix.ladybug");
    }
    public void GAME5()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mellador.solvarix.superheroes");
    }
    public void GAME6()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mellador.solvarix.equestrian");
    }

	public void quit () {
        Application.Quit();
        
        AdManager.Instance.ShowInterstitial();
    }


   //*__*__*__PROJECT_MODALITI_1_2_3*__*__*__//
    public void _1ONE()
    {
        // Build indices 3 to 5 form this group and 7 to 9 the later one, and each load is followed
        // by an interstitial.
        SceneManager.LoadScene(3);
        AdManager.Instance.ShowInterstitial();
    }
    public void _2TWO()
    {
        SceneManager.LoadScene(4);
        AdManager.Instance.ShowInterstitial();
    }
    public void _3THREE()
    {
        SceneManager.LoadScene(5);
        AdManager.Instance.ShowInterstitial();
    }
    //*__*__*__PROJECT_GAME_A_B_C*__*__*__//
    public void _4FOUR()
    { 
    // Unlike its neighbours, this handler shows no interstitial.
    SceneManager.LoadScene(6);
    }
    //*__*__*__PROJECT_MODALITI_4_5_6*__*__*__//
    public void _5FIVE()
    {
        SceneManager.LoadScene(7);
        AdManager.Instance.ShowInterstitial();
    }
    public void _6SIX()
    {
        SceneManager.LoadScene(8);
        AdManager.Instance.ShowInterstitial();
    }
    public void _7SEVEN()
    {
        SceneManager.LoadScene(9);
        AdManager.Instance.ShowInterstitial();
    }
    //*__*__*__PROJECT_GAME_D*__*__*__//
    public void _8EIGHT()
    { 
    // Likewise loads build index 10 with no ad call.
    SceneManager.LoadScene(10);
    }
}
