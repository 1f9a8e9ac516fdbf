using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics and PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins from cleared PlayerPrefs and a new scene, whose Start sets the starting values.
public class Fresh {
    protected Game game;

    public Fresh() {
        // DeleteAll also rewrites PlayerPrefs.txt with no entries.
        PlayerPrefs.DeleteAll();
        // Statics outlive a test, so the drag flags are reset by hand.
        Cameramovement.enabled = true;
        Cameramovement.hold = false;
        game = new Game();
    }
}

public class RuleTests : Fresh {
    [Fact]
    public void FastfoodClickClampsToStockAndSaves() {
        Click.comp1 = 7;
        Click.comp2 = 5;
        // Ten meals asked, stock allows three: each takes 2 of comp1 and 1 of comp2 and pays 6, so
        // 100 + 18 = 118.
        Click.FastfoodClick(10);
        Assert.Equal((118, 1, 2), (Click.money, Click.comp1, Click.comp2));
        Assert.Equal(118, PlayerPrefs.GetFloat("money"));

        PlayerPrefs.DeleteAll();
        // With comp1 at 1 no meal is made, and nothing is saved.
        Click.FastfoodClick(1);
        Assert.Equal((118, 1, 2), (Click.money, Click.comp1, Click.comp2));
        Assert.False(PlayerPrefs.HasKey("money"));
    }

    [Theory]
    [InlineData(999, "999")]
    [InlineData(1999, "1.9K")]
    [InlineData(56789, "56K")]
    [InlineData(2345678, "2.3M")]
    [InlineData(56789012, "56M")]
    [InlineData(1000000000, "")]
    public void NumToStringShortensByRange(int num, string text) {
        Assert.Equal(text, Click.numToString(num));
    }

    [Fact]
    public void CookPriceGrowsPerCookOwned() {
        Assert.Equal(345, Cook.price(200, 3));
    }

    [Fact]
    public void LoadReadsTheSaveOrStartsAnew() {
        Click.money = 5;
        Click.comp1 = 5;
        Click.load();
        // An empty save gives the starting 100 money and no stock.
        Assert.Equal((100, 0, 0), (Click.money, Click.comp1, Click.comp2));

        PlayerPrefs.SetFloat("money", 42);
        PlayerPrefs.SetFloat("comp1", 7);
        PlayerPrefs.SetFloat("comp2", 3);
        PlayerPrefs.SetFloat("CookCount2", 4);
        Click.load();
        Assert.Equal((42, 7, 3, 4), (Click.money, Click.comp1, Click.comp2, Cook.counts[2]));
    }

    [Fact]
    public void CpmCountsSavedCooks() {
        PlayerPrefs.SetFloat("CookCount0", 3);
        PlayerPrefs.SetFloat("CookCount2", 2);
        Assert.Equal(203, Clickbots.cpm());
    }
}

public class JobTests : Fresh {
    [Fact]
    public void ClickingFastfoodMakesAMeal() {
        game.Run("click Fastfood");
        Assert.Equal((100, 0, 0), (Click.money, Click.comp1, Click.comp2));
        Click.comp1 = 4;
        Click.comp2 = 1;
        // Stock of 4 and 1 allows one meal only: 106, 2, 0.
        game.Run("click Fastfood");
        Assert.Equal((106, 2, 0), (Click.money, Click.comp1, Click.comp2));
    }

    [Fact]
    public void MoneyTextShowsMoney() {
        Click.money = 1234;
        Assert.StartsWith("money=1.2K ", game.Run("wait 0"));
    }

    [Fact]
    public void FridgeEmptyMarkerFollowsStock() {
        Assert.True(game.click.fridgeEM.activeSelf);
        Click.comp1 = 2;
        Click.comp2 = 1;
        game.Run("wait 0");
        Assert.False(game.click.fridgeEM.activeSelf);
        game.Run("click Fastfood");
        Assert.True(game.click.fridgeEM.activeSelf);
    }

    [Theory]
    [InlineData("click Shop", "ShopMenu")]
    [InlineData("click Cook", "CookMenu")]
    [InlineData("fridge", "FridgeMenu")]
    public void EachPanelOpensAloneAndStopsTheDrag(string command, string panel) {
        GameObject[] panels = { game.click.FridgeMenu, game.click.ShopMenu, game.click.CookMenu };
        foreach (GameObject p in panels) {
            p.SetActive(true);
        }
        game.Run("menu");
        game.Run(command);
        Assert.Equal(new[] { panel }, panels.Where(p => p.activeSelf).Select(p => p.name));
        Assert.True(game.click.SideMenu.GetBool("state"));
        Assert.False(game.click.MainMenu.GetBool("state"));
        // This drag would move the camera; with a panel open x stays 0.
        game.Run("drag 400 500 0 500");
        Assert.Equal(0, game.camera.transform.position.x);
    }

    [Fact]
    public void ShopOrderBuysIngredientsItCanPayFor() {
        game.Run("click Shop");
        game.Run("sliders 0.3 0.3");
        game.Run("order");
        Assert.Equal((4, 24, 24), (Click.money, Click.comp1, Click.comp2));
        // A second order it cannot pay for changes nothing.
        game.Run("order");
        Assert.Equal((4, 24, 24), (Click.money, Click.comp1, Click.comp2));
        game.Run("closeshop");
        Assert.True(Cameramovement.enabled);
    }

    [Fact]
    public void HiringACookRaisesItsPrice() {
        Click.money = 300;
        game.Run("click Cook");
        game.Run("hire 0");
        Assert.Equal((100, 1), (Click.money, Cook.counts[0]));
        // After one hire the next price is 240, more than the 100 left, so nothing is bought.
        Assert.Contains(" price1=240 ", game.Run("hire 0"));
        Assert.Equal((100, 1), (Click.money, Cook.counts[0]));
        game.Run("closecook");
        Assert.True(Cameramovement.enabled);
    }

    [Fact]
    public void CooksMakeMealsEachSecondWithinStock() {
        PlayerPrefs.SetFloat("CookCount0", 2);
        Click.comp1 = 10;
        Click.comp2 = 3;
        game.Run("wait 1");
        // Two cooks make two meals in the first second: 100 + 12 = 112.
        Assert.Equal((112, 6, 1), (Click.money, Click.comp1, Click.comp2));
        game.Run("wait 2");
        // Only one comp2 is left, so two more seconds add just one meal.
        Assert.Equal((118, 4, 0), (Click.money, Click.comp1, Click.comp2));
    }

    [Fact]
    public void DragMovesTheCameraAndItIsPulledBack() {
        game.Run("drag 400 500 0 500");
        float x = game.camera.transform.position.x;
        // A 400 px drag takes the camera past maxX 5; waiting pulls it back toward 5.
        Assert.InRange(x, 5.1f, 6.6f);
        game.Run("wait 2");
        Assert.InRange(game.camera.transform.position.x, 5, x - 0.3f);
    }

    [Fact]
    public void MainMenuTogglesAndSideMenuCloses() {
        game.Run("menu");
        Assert.True(game.click.MainMenu.GetBool("state"));
        game.Run("menu");
        Assert.False(game.click.MainMenu.GetBool("state"));
        game.Run("click Shop");
        game.Run("close");
        Assert.False(game.click.SideMenu.GetBool("state"));
        Assert.True(Cameramovement.enabled);
    }

    [Fact]
    public void SavedGameLoadsInTheNextScene() {
        Click.money = 300;
        Click.comp1 = 2;
        Click.comp2 = 1;
        game.Run("hire 0");
        game.Run("click Fastfood");
        Click.money = 0;
        Click.comp1 = 9;
        // The new scene's Start reloads the save, undoing the changes to the statics.
        new Game();
        Assert.Equal((106, 0, 0, 1), (Click.money, Click.comp1, Click.comp2, Cook.counts[0]));
    }

    [Fact]
    public void RestartStartsAnew() {
        game.Run("addmoney");
        game.Run("hire 0");
        game.Run("restart");
        Assert.Equal((100, 0, 0, 0), (Click.money, Click.comp1, Click.comp2, Cook.counts[0]));
    }

    [Fact]
    public void AddMoneyGives100000() {
        game.Run("addmoney");
        Assert.Equal(100100, Click.money);
    }
}
