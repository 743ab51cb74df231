/*
 * Drives the buttons on the loss screen. The player can double the run's money by watching a
 * rewarded video. If no video is ready, a no-connection panel appears instead. Both paths add
 * GameData.money to the saved DataSaver.Money and swap the doubling panel for the loss panel.
 * Action_Home resets GameData's static state and reloads the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoseCanvas : MonoBehaviour
{
    public Menu menu;
    public GameObject twiseCanvas;
    public GameObject loseCanvas;
    public GameObject noInternetCanvas;
    public Text textMoney;


    public void Action_YesTwise()
    {
        if (AdsController.Instance().API_IsRewardedVideoReady())
        {
            // _YesTwise is set as the finish callback before the video is requested, so the
            // doubling only runs through that callback.
            AdsController.Instance().onVideoFinished = _YesTwise;
            AdsController.Instance().TryToShowVideoBanner();

        }
        else
        {
            noInternetCanvas.SetActive(true);
        }
       
    }

    void _YesTwise()
    {
        // For example, 40 coins become 80, and all 80 are added to the saved total.
        GameData.money *= 2;
        DataSaver.Money += GameData.money;
        textMoney.text = GameData.money + "";
        twiseCanvas.SetActive(false);
        loseCanvas.SetActive(true);
    }



    public void Action_CloseInternetConnection()
    {
        noInternetCanvas.SetActive(false);
    }

    public void Action_NoTwise()
    {
        DataSaver.Money += GameData.money;
        textMoney.text = GameData.money + "";
        twiseCanvas.SetActive(false);
        loseCanvas.SetActive(true);
    }

    public void Action_Home()
    {
        AdsController.Instance().TryToShowLargeBanner();
        // Static fields persist across scene loads, so the run state is reset here before the Game
        // scene loads again.
        GameData.money = 0;
        GameData.scored = 0;
        GameData.killed = 0;
        GameData.isLose = false;
        GameData._maxHP = menu._characters[DataSaver.SelectedCharacter].HP;
        GameData._currentHP = GameData._maxHP;
        GameData._maxChakra = menu._characters[DataSaver.SelectedCharacter].ChakraVolume;
        GameData._currentChakra = GameData._maxChakra;
        SceneManager.LoadScene("Game");
    }

}
