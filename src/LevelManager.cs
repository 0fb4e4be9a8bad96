using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class LevelManager : MonoBehaviour
{
    Button button;
    public Button buttonPrefab1;
    public Button buttonPrefab2;
    public Button buttonPrefab3;
    public Button buttonPrefab4;
    public Button buttonPrefab5;

    public AudioSource click;
    private void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        FillGrid();
    }
    public void Volver()
    {
        SceneManager.LoadScene("Splash");
        click.Play();
    }

    /// <summary>
    /// Builds 25 level buttons under "Spacer", five per prefab: levels 1–5 use buttonPrefab1, 6–10
    /// use buttonPrefab2, and so on.
    /// </summary>
    void FillGrid()
    {
        GameObject tabulador = GameObject.Find("Spacer"); //Metemos dentro de un visual un tabulador para que lo coloque correctamente

        for (int i = 0; i < 25; i++)
        {
            if (i < 5)
            {
                button = Instantiate(buttonPrefab1);
            }
            else if (i > 4 && i < 10)
            {
                button = Instantiate(buttonPrefab2);
            }
            else if (i > 9 && i < 15)
            {
                button = Instantiate(buttonPrefab3);
            }
            else if (i > 14 && i < 20)
            {
                button = Instantiate(buttonPrefab4);
            }
            else
            {
                button = Instantiate(buttonPrefab5);
            }

            // false keeps the prefab's local layout instead of its world position.
            button.transform.SetParent(tabulador.transform, false);

            LevelButton lvlbut = button.GetComponent<LevelButton>();

            GameObject myLockImage = button.transform.Find("LockImage").gameObject;

            // n is a new variable each pass, so each listener loads its own level rather than the
            // last loop value.
            int n = i + 1; //Establecemos para esto un nivel que sea de 1 a 25
            string levelcode = "LP_level-" + (n); //Establecemos un parámetro distinto para cada nivel: LP_level-1, LP_level-2,...
            string temstar = levelcode + "stars";

            int est = 0;

            //Registro
            int unlocked = 0;
            // On first run every key is written: only level 1 is unlocked and stars are 0.
            // Existing keys are kept, so saved progress survives. Stars are read only for unlocked
            // levels.
            if (!PlayerPrefs.HasKey(levelcode))
            {
                if (i == 0){
                    unlocked = 1;
                }
                PlayerPrefs.SetInt(levelcode, unlocked);
                PlayerPrefs.SetInt(temstar, est);
            }
            else
            {
                unlocked = PlayerPrefs.GetInt(levelcode);
                if (unlocked == 1){
                    est = PlayerPrefs.GetInt(temstar);
                }
            }

            button.GetComponentInChildren<Text>().text = n.ToString();

            //Desbloqueator de niveles

            if (unlocked ==1 )
            {
                myLockImage.SetActive(false);
                button.onClick.AddListener(()=> LoadLevel(n)); //Con el clickaso en AddListener que vaya al nivel correspondiente
            }
        }
    }

    /// <summary>
    /// Saves the chosen level under "nivel" for SetLvlGo in Escenario. The scene loads after this
    /// frame, so the save and click still run.
    /// </summary>
    void LoadLevel(int level) //Esta función determinará en el gamemanager para que nivel estamos, que configuraciones de la escena necesitaremos cargar
    {
        SceneManager.LoadScene("Escenario");
        PlayerPrefs.SetInt("nivel", (level));
        click.Play();
    }

}
