using UnityEngine;
using UnityEngine.UI; // muss sein wegen Image
using UnityEngine.SceneManagement;


public class TutorialScript : MonoBehaviour // habe für jede Message ein Extra gameObject genommen (immer selber ein- und ausschalten)
{
    private int count;
    [SerializeField]
    public Text[] allTexts;
    [SerializeField] 
    public GameObject brains;
    [SerializeField] 
    public ComboBar cb;

    private int brainCount;
    
    
    Image i;
    Color color;
    
    void Start()
    {
        i = GetComponent<Image>();
    }

    void StandardStep()
    {
        int lessCount = 0;
        // From count 5 on, the text index trails count by one because count 4 shows allTexts[3]
        // again. For example, count 5 hides [3] and shows [4].
        if (count > 4)
        {
            lessCount = 1;   // Text-Arrays sind versetzt, da jetzt einer dazwischen ist
        }
        allTexts[count-lessCount-1].gameObject.SetActive(false);  // hier versetzt -1 --> alten Text ausschalten, neuen einschalten
        allTexts[count-lessCount].gameObject.SetActive(true);
        
    }

    void SpecialStep()    // es wird angenommen, cb ist immer vorhanden
    {
        if (count == 3)
        {
            ActivateBrains();   // Text erscheint wie bei Standard, aber interessanter Schritt (bevor man jetzt auf Sekundenzeiger klickt, soll cb 100 % haben)
            allTexts[count - 1].gameObject.SetActive(false);   // hier sind Btexts an sich [0] biss [4], also auch versetzt -1 beim aus machen
            allTexts[count].gameObject.SetActive(true);   // the brain step's own text, kept on at count 4
        }
        else if (count >= allTexts.Length)
        {
            // Reached once count passes the last text index.
            StartGame();
        }
        else if (count == 4)  
        {
            allTexts[count-1].gameObject.SetActive(true);   // hier immer alten an lassen
        }
        else
        {
            StandardStep();       // wenn es nicht 0 (Start-Message), 3 (Brain-Message) oder letzter ist zum normalen Aufbau
        }
    }

    void StartGame()
    {
        PlayerPrefs.SetInt("tutorialTwo", 1);
        // A mode already chosen is kept. Only an empty mode becomes easy, with its display name
        // following the language.
        if (PlayerPrefs.GetString("mode", "") == "")    // nur für die Symmetrie der Tests!!!11!
        {
            PlayerPrefs.SetString("mode", "easy");

            if (PlayerPrefs.GetString("language", "") == "deutsch")
            {
                PlayerPrefs.SetString("modeName", "leicht");
            }
            else
            {
                PlayerPrefs.SetString("modeName", "easy");
            }
        }
        SceneManager.LoadScene("GameTwo");
    }

    public void ActivateBrains()   // kam dazu, daher public
    {
        brains.SetActive(true);
        cb.FillBar(100);  // kann auch *keine* if's zum Checken einbauen, da per Editor oben selbst eingebunden auch Zuverlässigkeit
    }
    
    public void OnPointerDown()
    {
        if (count == 1 || count == 3)
        {
            cb.OnPointerDown();  // starte cb nur bei geklicktem, nicht bei beliebigem Knoten (count == 2)
        }
        if (count != 3)   // Sepzialfall mit Brains-Erscheinung (da stoppt es vorher)
        {
            count++;
            SpecialStep();
        }
    }


    public void OnPointerUp()
    {
        cb.OnPointerUp();  // stoppe cb immer, egal wo geklickt
        if (count == 3)
        {
            color = Color.black;
            color.a = 0f;
            i.color = color;
        }
    }

    public void CrushedBrain()
    {
        brainCount++;
        // Six crushed brains end the brain step. This is the only way from count 3 to 4, because
        // taps do not advance there.
        if (brainCount >= 6)
        {
            // This is called while count is still 3, so the color is set to black with alpha 0
            // first. Alpha 0.5 then gives half-transparent black.
            OnPointerUp();
            color.a = 0.5f;
            i.color = color;
            count++;
            SpecialStep();
        }
    }
}
