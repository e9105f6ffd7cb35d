// The pet/car shop: the list, a car's page, buying, using, and CarPetParkUI's buttons, played from the player.
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// The root of the car page's canvas. The page buttons and texts are looked up under it.
    /// </summary>
    const string P = "Canvas/CarPetPark_Chack";

    void Open(int coins, params int[] owned)
    {
        // These prefs are written before Boot, so the game starts with this coin count and these
        // cars owned, as the list test then shows.
        PlayerPrefs.SetInt("checkSave", 4);
        PlayerPrefs.SetInt("CanCount", coins);
        foreach (var c in owned) PlayerPrefs.SetInt("CarPossess" + c, 1);
        Boot();
        Do("scene CarPetPark", "wait 0.1");
    }

    /// <summary>
    /// Clicks a car's entry in the list, then waits for the page scene to load.
    /// </summary>
    void Page(int code) => Do("click Canvas/CarPet" + code + " OnButter", "wait 0.1");
    /// <summary>
    /// Returns null when track 0 has no entry. An unowned pet, such as car 3 before purchase, is
    /// left that way.
    /// </summary>
    static string Anim(string pet) => Find(pet).transform.FindChild("CarPet").GetComponent<SkeletonAnimation>().state.GetCurrent(0)?.AnimationName;
    static bool Usable => Find(P + "/BuyButton").GetComponent<Button>().interactable;
    static string Toast()
    {
        var c = Find("Canvas").transform;
        // Toasts are added as the last child of Canvas. The result is null if that child has no
        // TextUI.
        return c.GetChild(c.childCount - 1).GetComponent<TextUI>()?.text.text;
    }

    [Fact]
    public void ShopListShowsOwnedPetsPricesCoinsAndOpensPages()
    {
        PlayerPrefs.SetInt("CarCode", 2);
        Open(70, 2);
        Assert.Equal("70", TextOf("Canvas/CanUI/CanCount"));
        // Car 1, the default, and owned car 2 both hide their price and coin icon. Unowned car 3
        // shows a price of 40 and has no pet spawned.
        foreach (var c in new[] { 1, 2 })
        {
            Assert.False(Find("Canvas/CarPet" + c + "/Can").activeSelf);
            Assert.False(Find("Canvas/CarPet" + c + "/Cost/CostCount").activeSelf);
        }
        Assert.Equal("idle", Anim("Player_xiyi(Clone)"));
        Assert.Equal("idle", Anim("Player_xiaoya(Clone)"));
        Assert.Equal("40", TextOf("Canvas/CarPet3/Cost/CostCount"));
        Assert.True(Find("Canvas/CarPet3/Can").activeSelf);
        Assert.Null(Host.Find("Player_xiaogou(Clone)"));

        Do("click Canvas/CarPet10 OnButter");
        // An entry that is not open yet only shows a toast and does not leave the list scene.
        Assert.Equal("即将开放", Toast());
        Assert.Equal("CarPetPark", SceneManager.GetActiveScene().name);
        Page(3);
        Assert.Equal("CarPetPark_Chack", SceneManager.GetActiveScene().name);
        Assert.Equal("小狗：", TextOf(P + "/Name"));
        NoErrors();
    }

    [Fact]
    public void PageShowsTheCarAndSetsItsButton()
    {
        Open(0, 2);
        Page(1);
        Assert.Equal(Data.CarData[1].Doc, TextOf(P + "/Doc"));
        Assert.Equal("蜥蜴：", TextOf(P + "/Name"));
        Assert.Equal("idle", Anim("Player_xiyi(Clone)"));
        // Car 1 is the car in use, so its button is disabled and clicking it gives neither a toast
        // nor a dialog.
        Assert.False(Usable);
        Do("click " + P + " ButtonOn");
        Assert.Null(Toast());
        Assert.Null(Host.Find("Canvas/BuyUI(Clone)"));

        Do("click " + P + " ChangeScene", "wait 0.1");
        Page(2);
        Assert.Equal("idle", Anim("Player_xiaoya(Clone)"));
        Assert.True(Usable);

        Do("click " + P + " ChangeScene", "wait 0.1");
        Page(3);
        Assert.Null(Anim("Player_xiaogou(Clone)"));
        // Unowned car 3 keeps the button enabled. With 0 coins, a click gives the not-enough-coins
        // toast instead of the buy dialog.
        Assert.True(Usable);
        Do("click " + P + " ButtonOn");
        Assert.Equal("金币不足", Toast());
        Assert.Null(Host.Find("Canvas/BuyUI(Clone)"));
        NoErrors();
    }

    [Fact]
    public void BuyingTakesThePriceMarksTheCarOwnedAndSavesBoth()
    {
        Open(40);
        Page(3);
        Do("click " + P + " ButtonOn");
        Assert.Equal("购买", TextOf("Canvas/BuyUI(Clone)/TopText"));
        Assert.Equal("小狗", TextOf("Canvas/BuyUI(Clone)/Text"));
        Assert.Equal("-40×", TextOf("Canvas/BuyUI(Clone)/Cost"));

        // The confirm button rechecks the coin count at the moment of the click, so 39 is refused
        // even though the dialog opened at 40.
        StarSceneScr.CanCountGlobal = 39;
        Do("click Canvas/BuyUI(Clone) ButtonR");
        Assert.Equal("金币不足", Toast());
        Assert.Equal(0, StarSceneScr.CarPossess[3]);
        Do("click Canvas/BuyUI(Clone) ButtonL", "wait 0.1");
        Assert.Null(Host.Find("Canvas/BuyUI(Clone)"));
        // Cancelling closes the dialog without charging anything.
        Assert.Equal(39, StarSceneScr.CanCountGlobal);

        StarSceneScr.CanCountGlobal = 80;
        Do("click " + P + " ButtonOn", "click Canvas/BuyUI(Clone) ButtonR");
        Assert.False(Commands.Run("click Canvas/BuyUI(Clone) ButtonR")); // a second tap finds the dialog gone
        Assert.Equal("购买成功", Toast());
        // 80 − 40 leaves 40, and both the coins and ownership of car 3 are saved to prefs at once.
        Assert.Equal(40, StarSceneScr.CanCountGlobal);
        Assert.Equal(40, PlayerPrefs.GetInt("CanCount", -1));
        Assert.Equal(1, StarSceneScr.CarPossess[3]);
        Assert.Equal(1, PlayerPrefs.GetInt("CarPossess3"));
        Assert.Equal("40", TextOf("Canvas/CanUI/CanCount"));
        Assert.Equal("idle", Anim("Player_xiaogou(Clone)"));
        Do("wait 1");
        Assert.Null(Host.Find("Canvas/BuyUI(Clone)"));
        // Once car 3 is owned, the same button switches the current car to it.
        Do("click " + P + " ButtonOn");
        Assert.Equal("更换成功", Toast());
        Assert.Equal(3, StarSceneScr.CarCodeGlobal);
        NoErrors();
    }

    [Fact]
    public void UsingMakesTheCarTheNextLevelsPlayer()
    {
        Open(0, 2);
        Page(2);
        Do("click " + P + " ButtonOn");
        Assert.Equal("更换成功", Toast());
        Assert.Equal(2, StarSceneScr.CarCodeGlobal);
        Assert.Equal(2, PlayerPrefs.GetInt("CarCode"));
        // The car now in use disables its own button. The next level spawns only that pet, with
        // PrePlayer enabled.
        Assert.False(Usable);

        ChooseLevelScene.LevelNumGlobal = 1;
        Do("scene GameLevels", "wait 0.1");
        Assert.True(Find("Player_xiaoya(Clone)").GetComponent<PrePlayer>().enabled);
        Assert.Null(Host.Find("Player_xiyi(Clone)"));
        NoErrors();
    }

    [Fact]
    public void CarPetParkUIChecksBuysAndExchanges()
    {
        Open(30, 2);
        var text = Find("Canvas/CarPetParkUI/ButterText").GetComponent<Text>();
        Do("click Canvas/CarPetParkUI BuyAndGo");
        // With nothing picked yet, BuyAndGo only logs and leaves the label empty.
        Assert.True(Logged("已经买了已经出场"));
        Assert.Equal("", text.text);

        Do("click Canvas/CarPetParkUI CheckCarPet 3");
        Assert.Equal(3, Find("Canvas/ChackCarPet(Clone)").GetComponent<ChackCarPetUI>().code);
        Do("click Canvas/CarPetParkUI BuyAndGo");
        // The label depends on the coin count against the picked car's price: 30 coins gives the
        // can't-buy text and 40 gives the buy text.
        Assert.Equal("不可买", text.text);
        Assert.True(text.enabled);
        StarSceneScr.CanCountGlobal = 40;
        Do("click Canvas/CarPetParkUI BuyAndGo");
        Assert.Equal("购买", text.text);

        Do("click Canvas/CarPetParkUI CheckCarPet 2", "click Canvas/CarPetParkUI BuyAndGo");
        // An owned car gives the go text and becomes the current car in the static.
        Assert.Equal("出场", text.text);
        Assert.Equal(2, StarSceneScr.CarCodeGlobal);
        Do("click Canvas/CarPetParkUI ExchangeCar 5");
        Assert.Equal(5, StarSceneScr.CarCodeGlobal);
        // The saved CarCode still reads 1, so BuyAndGo and ExchangeCar change only the static.
        Assert.Equal(1, PlayerPrefs.GetInt("CarCode", 1));
        NoErrors();
    }
}
