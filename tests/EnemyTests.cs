/*
 * Checks the enemy through the player's health and the enemy's Animator trigger, particles and
 * position. The first test switches the spawner off, shows the enemy by hand and sets the stub's
 * writable isVisible. The second lets the spawner place the enemy, and SecondsToSpawn runs
 * tenth-second frames until the enemy is active or about 30 seconds pass.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    static GameObject enemy => Find("enemy");

    [Fact]
    public void SeenEnemyHurtsThePlayerEachSecondStopsNearAndLeavesWhenUnseen()
    {
        Find("spawner").SetActive(false);
        HDK_PlayerHealth health = Get<HDK_PlayerHealth>("player");
        Animator animator = Get<Animator>("enemy");
        enemy.transform.position = new Vector3(0f, 0f, 10f);
        Get<Renderer>("enemy").isVisible = true;
        enemy.SetActive(true);
        Assert.Equal("walk", animator.trigger);
        Assert.True(Get<ParticleSystem>("enemy").isPlaying);
        PlayerLoop.Run(3.5f);
        Assert.Equal(94f, health.health);

        // This puts the player one unit from the enemy at z 10, inside the stoppingDistance of 2
        // that World gives the agent; the trigger must then read stop.
        Find("player").transform.position = new Vector3(0f, 0f, 9f);
        PlayerLoop.Run(1f);
        Assert.Equal("stop", animator.trigger);

        HDK_PauseManager.GamePaused = true;
        PlayerLoop.Run(1f);
        float paused = health.health;
        PlayerLoop.Run(3f);
        Assert.Equal(paused, health.health);

        HDK_PauseManager.GamePaused = false;
        Get<Renderer>("enemy").isVisible = false;
        PlayerLoop.Run(25f);
        Assert.False(enemy.activeInHierarchy);
    }

    static float SecondsToSpawn()
    {
        float seconds = 0f;
        for (; !enemy.activeInHierarchy && seconds < 30f; seconds += 0.1f) PlayerLoop.Run(0.1f);
        return seconds;
    }

    [Fact]
    public void SpawnerPlacesTheEnemyInFrontFacingItSoonerWithPapers()
    {
        Assert.InRange(SecondsToSpawn(), 17.5f, 24.5f);
        Vector3 at = enemy.transform.position;
        Assert.Equal(0f, at.x);
        Assert.InRange(at.z - 20f, 5f, 10f);
        Assert.Equal(180f, enemy.transform.eulerAngles.y, 3);

        PlayerLoop.Tap(Find("paper1"));
        PlayerLoop.Tap(Find("paper2"));
        Assert.Equal(2, paper.paperCount);
        Assert.False(Find("paper1").activeInHierarchy);
        Get<Renderer>("enemy").isVisible = true;
        // The agent stub moves nothing, so an unchanged position shows the seen enemy was not
        // placed anew during the 24 seconds.
        PlayerLoop.Run(24f);
        Assert.Equal(at, enemy.transform.position);

        enemy.SetActive(false);
        // The first respawn after hiding the enemy is not timed. The second, with two papers
        // taken, must come within 3.5 to 9.8 seconds, well under the first wait of about 20.
        SecondsToSpawn();
        enemy.SetActive(false);
        Assert.InRange(SecondsToSpawn(), 3.5f, 9.8f);
    }
}
