using UnityEngine;
using Xunit;

public class SmokeTests
{
    public SmokeTests() { World.Reset(); }

    [Fact]
    public void Frames_run_an_enemy_and_the_hero()
    {
        GameObject hero = World.Hero();
        GameObject boar = World.Enemy(hero, "Boar");
        boar.AddComponent<boarCont>().agrSpeed = 5f;
        World.Frames(3);
        World.Touch(boar, "OnTriggerStay2D", hero);
        Assert.Equal(80f, hero.GetComponent<GuneyStats>().health);
        Assert.Equal("-20", World.Spawned<UnityEngine.UI.Text>("damageText")[0].text);
    }
}
