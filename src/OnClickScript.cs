/*
 * Reacts to a click on the object. A bomb hides its mesh, shows its explosion object, turns the
 * background red and ends the game a second later, while any other object swaps to its crushed
 * sprite and is destroyed after a second.
 */
using UnityEngine;

public class OnClickScript : MonoBehaviour
{
    public bool isBomb = false;
    public Sprite image;
    private SpriteRenderer spriteR;
    private Rigidbody2D rb;
    CircleCollider2D myCollider;

    MeshRenderer meshR;

    public GameObject explosion;

    Color previousColor;

    void Start()
    {
        spriteR = GetComponent<SpriteRenderer>();
        meshR = GetComponent<MeshRenderer>();
        rb = GetComponent<Rigidbody2D>();
        myCollider = GetComponent<CircleCollider2D>();
    }
    void OnMouseDown()
    {
        if (isBomb)
        {
            staticSoundScript.PlayExplosionSound();
            meshR.enabled = false;
            // Removing the body and collider stops the object moving, and because OnMouseDown
            // needs a collider, further clicks are ignored.
            Destroy(rb);
            Destroy(myCollider);
            explosion.SetActive(true);
            previousColor = Camera.main.backgroundColor;
            Camera.main.backgroundColor = Color.red;
            CollectorScript.gameOver = true;
            // The string must match the GameOver method name, which restores the saved color
            // before the collector ends the game.
            Invoke("GameOver", 1f);


        }
        else
        {
            staticSoundScript.PlayCrushSound();
            Destroy(rb);
            Destroy(myCollider);
            spriteR.sprite = image;
            Invoke("DestroyThis", 1f);
        }

    }

    void DestroyThis()
    {
        Destroy(gameObject);
    }

    void GameOver()
    {
        Camera.main.backgroundColor = previousColor;
        Destroy(gameObject);
        CollectorScript.collectorReference.GameOver();
    }
}
