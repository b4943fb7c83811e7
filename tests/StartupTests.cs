using System;
using UnityEngine;
using Xunit;

public class StartupTests
{
    [Fact]
    public void A3_StaminaRecoversWithTimeAndHeartsGoAboveFive()
    {
        World.New();
        PlayerPrefs.SetInt("STAMINA", 2);
        PlayerPrefs.SetString("STAMINATRIGGER", DateTime.Now.AddMinutes(-11).ToString());
        var player = World.Add<PlayerDateManager>("PlayerDateManager");
        player.SetUp();
        Assert.Equal(4, player.PlayerStamina);      // 2 + one point per 5 minutes

        player.UseStamina();
        Assert.Equal(3, player.PlayerStamina);
        player.AddHeart(4);
        Assert.Equal(5, player.PlayerStamina);
        Assert.Equal(2, player.HeartNum);
        player.UseStamina();                          // a heart is spent first
        Assert.Equal(1, player.HeartNum);
        Assert.Equal(5, player.PlayerStamina);

        World.Restart();
        player = World.Add<PlayerDateManager>("PlayerDateManager");
        player.SetUp();
        Assert.Equal(5, player.PlayerStamina);
        Assert.Equal(1, player.HeartNum);
        Assert.Empty(Host.Exceptions);
    }
}
