using UnityEngine;
using UnityEngine.UI;
public class LevelsUpdation : MonoBehaviour
{
    public GameObject[] levelButtons;//lvl instances
    /// <summary>
    /// Enables level buttons 0 up to "unlock" inclusive. For example, unlock 2 enables three
    /// buttons; an "unlock" past the last button enables them all.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i <= PlayerPrefs.GetInt("unlock", 0) && i < levelButtons.Length; i++)
        {//Set level button interactable
            levelButtons[i].GetComponent<Button>().interactable = true;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
