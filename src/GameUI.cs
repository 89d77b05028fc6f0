using UnityEngine;

/// <summary>The in-game screens; GameOver shows the game-over screen.</summary>
public class GameUI : MonoBehaviour
{
    public GameObject gameOverScreen;

    public void GameOver()
    {
        gameOverScreen.SetActive(true);
    }
}
