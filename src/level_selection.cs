/*
 * Builds the level menu by cloning a template button once per level and locking every level past
 * the saved LevelState. Clicking an unlocked button loads the matching scene. A rewarded video
 * unlocks all levels and reloads this scene so the buttons are rebuilt. The level1 to level30
 * methods load scenes by build index instead of by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ObvoZa.Frame;

public class level_selection : MonoBehaviour
{
    public GameObject LoadingPanel;
    public int lvCount = 30;
    public Transform parent;
    public Button btn_lv;
    // Start is called before the first frame update
    void Start()
    {
        // Highest unlocked zero-based index; the default 0 leaves only level 1 open.
        int lvstate = PlayerPrefs.GetInt("LevelState", 0);
        for (int i = 0; i < lvCount; i++)
        {
            var o = Instantiate(btn_lv.gameObject);
            // Assigning transform.parent keeps the world transform, so scale is reset to one after
            // reparenting.
            o.transform.parent = parent;
            o.transform.localScale = Vector3.one;
            var objBtn = o.GetComponent<Button>();
            o.name = (i + 1).ToString();
            var btnTxt = objBtn.transform.Find("Text").GetComponent<Text>();
            btnTxt.text = (i + 1).ToString();
            // Index i is open when i <= LevelState: with LevelState 3, buttons 1 to 4 are open and
            // button 5 onward show their Image child.
            if (i <= lvstate)
            {

                objBtn.transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {

                objBtn.transform.Find("Image").gameObject.SetActive(true);
            }
            // The listener captures this iteration's objBtn and btnTxt, declared inside the loop.
            // It reads the Image child's state at click time rather than the state set here.
            objBtn.onClick.AddListener(() =>
            {
                if (objBtn.transform.Find("Image").gameObject.activeSelf)
                {

                }
                else
                {
                    // The scene name comes from the button label, so button 5 loads "Level 5";
                    // that scene must be in the build settings.
                    SceneManager.LoadScene("Level " + btnTxt.text);
                    ADManager._instance.showInsert();
                }
            });

        }
        // The template is hidden only after cloning, so it does not appear as an extra button and
        // the clones were copied while it was active.
        btn_lv.gameObject.SetActive(false);
    }
    /// <summary>
    /// On the video's success callback, LevelState becomes 30 and the active scene reloads, so
    /// Start rebuilds every button unlocked.
    /// </summary>
    public void OnClickVideoBtn()
    {
        ADManager._instance.showVideo(() =>
        {
            PlayerPrefs.SetInt("LevelState", 30);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }, null);
    }

    /// <summary>
    /// Each levelN shows LoadingPanel and loads build index N+1, so level1 loads index 2 and
    /// level30 loads index 31.
    /// </summary>
    public void level1()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(2);
    }
    public void level2()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(3);
    }
    public void level3()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(4);
    }
    public void level4()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(5);
    }
    public void level5()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(6);
    }
    public void level6()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(7);
    }
    public void level7()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(8);
    }
    public void level8()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(9);
    }
    public void level9()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(10);
    }
    public void level10()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(11);
    }
    public void level11()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(12);
    }
    public void level12()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(13);
    }
    public void level13()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(14);
    }
    public void level14()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(15);
    }
    public void level15()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(16);
    }
    public void level16()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(17);
    }
    public void level17()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(18);
    }
    public void level18()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(19);
    }
    public void level19()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(20);
    }
    public void level20()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(21);
    }
    public void level21()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(22);
    }
    public void level22()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(23);
    }
    public void level23()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(24);
    }
    public void level24()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(25);
    }
    public void level25()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(26);
    }
    public void level26()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(27);
    }
    public void level27()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(28);
    }
    public void level28()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(29);
    }
    public void level29()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(30);
    }
    public void level30()
    {
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene(31);
    }
}
