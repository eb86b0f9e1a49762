/*
 * Builds a Scoreboard scene whose graph answers come from a temporary JSON file, then drives
 * FBScript's login and a Pay component and checks what the scene shows. The file's path is passed
 * through the FACEBOOK_GRAPH environment variable. Scoreboard must run before each login test,
 * because it sets the script field the asserts read and clears FBManager.isLogin, which is static.
 */
using System;
using System.IO;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FacebookTests : Play
{
    /// <summary>
    /// Set by the scene builder when Scoreboard loads its scene, so it stays null until then.
    /// </summary>
    FBScript script;

    // A Scoreboard scene with FBManager, over a Graph file holding graph (no file for null).
    void Scoreboard(string graph)
    {
        // A Guid name keeps each test's file separate. With graph null the path is still exported
        // but no file is written, which leaves the login with no data.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        if (graph != null) File.WriteAllText(file, graph);
        Environment.SetEnvironmentVariable("FACEBOOK_GRAPH", file);
        // isLogin is static and outlives a test, so it is cleared before the scene loads.
        FBManager.isLogin = false;
        // The builder runs when LoadScene below loads the scene. Friend is the prefab for one
        // friend's row.
        Host.AddScene("Scoreboard", () =>
        {
            Scenes.Make("FBManager", null, typeof(FBManager));
            script = Scenes.Make("FBScript", null, typeof(FBScript)).GetComponent<FBScript>();
            GameObject loggedIn = script.DialogLoggedIn = Scenes.Make("DialogLoggedIn", null);
            script.DialogLoggedOut = Scenes.Make("DialogLoggedOut", null);
            Scenes.Make("UserName", loggedIn, typeof(Text));
            Scenes.Make("UserProfilePic", loggedIn, typeof(RectTransform), typeof(Image));
            Scenes.Make("FriendList", Scenes.Make("ListContainer", loggedIn));
            script.Friend = Host.Prefab(() =>
            {
                GameObject row = new GameObject("Friend", typeof(RectTransform), typeof(Text));
                Scenes.Make("Photo", row, typeof(Image));
                GameObject label = Scenes.Make("RatingLabel", row, typeof(Text), typeof(Rating));
                // Stars start inactive, so the count checked later is only what the rating turned
                // on.
                for (int i = 0; i < 3; i++) Scenes.Make("Star", label).SetActive(false);
                return row;
            });
        });
        SceneManager.LoadScene("Scoreboard");
        Host.Frame();
    }

    [Fact]
    public void LoginShowsTheUserAndARowPerFriend()
    {
        // Three friends, but scores only for ids 1 and 2, so Di has no scores path.
        Scoreboard(@"{""me"": {""first_name"": ""Ann""}, ""me/friends"": {""data"": [{""id"": ""1"", ""name"": ""Bo""}, {""id"": ""2"", ""name"": ""Cy""},
            {""id"": ""3"", ""name"": ""Di""}]}, ""1/scores"": {""data"": [{""score"": 2}]}, ""2/scores"": {""data"": [{""score"": 7}]}}");
        Assert.True(script.DialogLoggedOut.activeSelf && !script.DialogLoggedIn.activeSelf);
        // The console is redirected only around Login, so the log holds just the login's output.
        TextWriter console = Console.Out, log = new StringWriter();
        Console.SetOut(log);
        script.Login();
        Console.SetOut(console);

        Assert.True(FBManager.isLogin && script.DialogLoggedIn.activeSelf && !script.DialogLoggedOut.activeSelf);
        Assert.Equal("Ann", GameObject.Find("UserName").GetComponent<Text>().text);
        Texture2D photo = GameObject.Find("UserProfilePic").GetComponent<Image>().sprite.texture;
        Assert.Equal((192, 192), (photo.width, photo.height));
        Transform list = GameObject.Find("FriendList").transform;
        Assert.Equal(3, list.childCount);
        (string name, string score, int lit)[] rows = { ("Bo", "2", 2), ("Cy", "7", 3), ("Di", null, 0) };
        for (int i = 0; i < 3; i++)
        {
            Transform row = list.GetChild(i), label = row.FindChild("RatingLabel");
            Assert.Equal(rows[i].name, row.GetComponentInChildren<Text>().text);
            Assert.Equal(192, row.GetComponentInChildren<Image>().sprite.texture.width);
            Assert.Equal(rows[i].score, label.GetComponent<Text>().text);
            // Counts which of the label's first three children, the prefab's stars, are active.
            Assert.Equal(rows[i].lit, Enumerable.Range(0, 3).Count(star => label.GetChild(star).gameObject.activeSelf));
        }
        // The missing 3/scores path is expected to show up in the log, while the login still
        // succeeds.
        Assert.Contains("Unknown path: 3/scores", log.ToString());
    }

    [Fact]
    public void LoginFailsWithoutGraphData()
    {
        // No file is written, so the login finds no graph data and must leave the logged-out
        // dialog showing.
        Scoreboard(null);
        script.Login();
        Assert.False(FBManager.isLogin || script.DialogLoggedIn.activeSelf);
        Assert.True(script.DialogLoggedOut.activeSelf);
    }

    [Fact]
    public void PaySendsTheTypedProductAndIsAnsweredUnpaid()
    {
        Pay pay = Scenes.Make("Pay", null, typeof(Pay)).GetComponent<Pay>();
        // The product is typed in one frame and the button clicked in the next.
        GUILayout.typed = "coins100";
        Host.Frame();
        GUILayout.clicked = "Call Pay";
        Host.Frame();
        // The response holds the product, the purchaseitem action and quantity 1 as JSON, after a
        // message that nothing answered the payment.
        Assert.Equal("Cancelled unpaid: no billing service here {\"product\":\"coins100\",\"action\":\"purchaseitem\",\"quantity\":1}", pay.LastResponse);
    }
}
