/*
 * Tests two boot scripts. LoadingScenMain on a first start clears saved prefs and flags its
 * animator for the language picker, but on a later start, with a stored language, it keeps them.
 * LoadScripts checks for a language, stores the chosen one and asks for the menu scene. Each test
 * activates its boot object, calls its handlers, then reads PlayerPrefs, the texts and
 * SceneManager.Requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests : Scene
{
    static LoadingScenMain W3Boot()
    {
        var boot = Build<LoadingScenMain>("Boot", typeof(Animator));
        boot.T_Sel_Eng = Make<Text>("T_Sel_Eng");
        boot.T_Sel_Eng.text = "English";
        boot.T_Sel_Rus = Make<Text>("T_Sel_Rus");
        boot.T_Sel_Rus.text = "Русский";
        boot.T_NextButton = Make<Text>("T_NextButton");
        boot.T_LoadText = Make<Text>("T_LoadText");
        return boot;
    }

    [Fact]
    public void FirstStartWipesPrefsPicksLanguageAndAsksForTheMenu()
    {
        // Money is stored before start-up so that its absence afterwards shows the first start
        // wiped the prefs.
        PlayerPrefs.SetInt("W3_Money", 500);
        var boot = W3Boot();
        boot.gameObject.SetActive(true);
        var animator = boot.GetComponent<Animator>();
        Assert.False(PlayerPrefs.HasKey("W3_Money"));
        Assert.True(animator.GetBool("First"));

        boot.But_Sel_Rus();
        Assert.Equal("Rus", PlayerPrefs.GetString("W3_Language"));
        Assert.Equal("Далее \nРусский", boot.T_NextButton.text);
        boot.But_Sel_Eng();
        Assert.Equal("Eng", PlayerPrefs.GetString("W3_Language"));
        Assert.Equal("Loading", boot.T_LoadText.text);

        boot.LoadMenu();
        Assert.Equal("MainMenu", SceneManager.Requested);
    }

    [Fact]
    public void SavedLanguageSkipsThePickerAndKeepsPrefs()
    {
        // A stored language is what makes this a later start.
        PlayerPrefs.SetString("W3_Language", "Rus");
        PlayerPrefs.SetInt("W3_Money", 500);
        var boot = W3Boot();
        boot.gameObject.SetActive(true);
        Assert.False(boot.GetComponent<Animator>().GetBool("First"));
        Assert.Equal("Загрузка", boot.T_LoadText.text);
        Assert.Equal(500, PlayerPrefs.GetInt("W3_Money"));
    }

    [Fact]
    public void LoaderBootChecksLanguageSavesItAndAsksForTheMenu()
    {
        var boot = Build<LoadScripts>("Loader", typeof(Animator));
        boot.gameObject.SetActive(true);
        var animator = boot.GetComponent<Animator>();
        // Across check, choice and second check the animator is expected to get the triggers
        // "show", "hide", "close" in that order.
        boot.checklanguage();
        boot.SetLang(1);
        boot.checklanguage();
        Assert.Equal(new[] { "show", "hide", "close" }, animator.Triggers);
        Assert.Equal(1, PlayerPrefs.GetInt("Lang_wgr"));
        boot.LoadScene();
        Assert.Equal("MainMenuScene", SceneManager.Requested);
    }
}
