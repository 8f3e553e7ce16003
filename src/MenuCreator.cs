/*
 * Builds a level-select screen from four pages of ten buttons, each instantiated from the
 * BtContainer resource. Each button reads its level's entries in GameManager.levelTimes and
 * levelStars, shows a best time through formatTime, sets a star frame and locks the level when it
 * has zero stars.
 */
using UnityEngine;

[System.Serializable]
public class MenuCreator : MonoBehaviour 
{
    private int minutes;
    private int secondes;

    // Unity calls Start as the Home scene begins; nothing else builds the menu.
    void Start() => StartMenu();
	
	public virtual void StartMenu()
	{
        // Each call lays out ten buttons in five columns from (bx, by); page offsets the numbers,
        // so these pages hold levels 1–10, 11–20, 21–30 and 31–40.
        createGridMenu(2,2.5f,5,10,16, 3, 0); 
        createGridMenu(2, 2.5f, 5, 10,36,3, 10);
        createGridMenu(2, 2.5f, 5, 10, 56, 3, 20);
        createGridMenu(2, 2.5f, 5, 10, 76, 3, 30);
	}
	
	public virtual void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by, float page)
	{
	    int nbColonnes = (int)nbCol;
	    
	    for(uint i = 0; i < nbBt;  i++) 
	    {
	        // Integer division picks the row; on the first page, i = 7 gives x = 16 + 2·2 = 20 and
	        // y = 3 − 2.5·1 = 0.5.
	        float x = bx + (largeurBT * (i % nbColonnes));
            float y = by - (hauteurBT * Mathf.RoundToInt(i / nbColonnes));
            
            GameObject Bt = (GameObject)Instantiate(Resources.Load("BtContainer"), new Vector3(x, y, -5), Quaternion.identity);
            
            float nameLvl = i + 1 + page;
            string nameBtn =  nameLvl.ToString();
            // The GameObject.Find paths below start with this name, so it must be set first.
            Bt.name = nameBtn;
        	
        	TextMesh[] Tm = Bt.GetComponentsInChildren<TextMesh>();
            TextMesh Text = null;
        	TextMesh TemText = null;
        	
        	foreach(TextMesh textMesh in Tm)
        	{
        	    // Any TextMesh not named A_LevelText is taken as the best-time label.
        	    if(textMesh.gameObject.name.Contains("A_LevelText"))
        	    {
        	        Text = textMesh;
        	    }else
        	    {
        	        TemText = textMesh;
        	        Debug.Log("Bt Num "+nameLvl);
        	        // A stored time of zero hides the label.
        	        if(GameManager.levelTimes[(int)(nameLvl-1)] == 0)
        	        {
           	            TemText.gameObject.SetActive(false);
           	        }else
           	        {
           	            Debug.Log("Time Level "+ GameManager.levelTimes[(int)(nameLvl-1)]);
           	            TemText.text = formatTime(GameManager.levelTimes[(int)(nameLvl-1)]);
           	        }
        	    }    
        	}
            
            GameObject Btn = GameObject.Find(nameBtn +"/BtBase");
            Btn.name = nameBtn;
            BtGUi BtGui = (BtGUi)Btn.GetComponent(typeof(BtGUi));
            BtGui.Param =""+nameLvl;
            
            GameObject Avatar = GameObject.Find(nameBtn +"/Stars/TP Sprite");
            TPSprite TpSprite = (TPSprite)Avatar.GetComponent(typeof(TPSprite));

            int nbStar = int.Parse(GameManager.levelStars[(int)(nameLvl-1)]);
            // n stars shows frame n − 1, so zero and one share frame 0.
            if (nbStar == 0) 
            {
	        TpSprite.anim.GoToAndStop(0);
	        } else
	        {
	           TpSprite.anim.GoToAndStop((nbStar - 1));
	        } 
            
            Text.text =  nameLvl.ToString();
            
            GameObject Imglock = GameObject.Find(nameBtn +"/Locked");
            // With zero stars the lock stays visible and BtGUi is disabled.
            if(int.Parse(GameManager.levelStars[(int)(nameLvl-1)]) > 0)
            {
	        Imglock.gameObject.SetActive(false);
	        Text.gameObject.SetActive(true);
	        } else
	        {
	            Text.gameObject.SetActive(false);
	            Btn.GetComponent<BtGUi>().enabled = false;
	        }
	        
	    }
	  
	}
    
    public virtual string formatTime (int sec) 
    {
        // 125 seconds gives 02:05.
        minutes = sec / 60;
        secondes = sec % 60;
        return string.Format("{0:00}:{1:00}", minutes, secondes); 
    }
}
