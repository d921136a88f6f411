/*
 * Drives one board tile. It loads the tile's sprite by id, pulses the tile while it is selected,
 * and on deletion shrinks it and spawns debris, a burst effect, a sound and an optional score
 * popup before destroying it. Set id before calling init. Points from AddScore that arrive before
 * the delayed removal runs appear in the popup.
 */
using UnityEngine;

public class Animal : MonoBehaviour {
    //xy坐标
    public int ax,ay;

    //是否被选中
    public bool isSelect;
    public bool isXG;

    public int id = 1;
    protected Sprite bkSprite;

    protected bool isPlay;
    GameObject FGObject;

    SpriteRenderer m_sprite;

    //是否删除中
    public bool isDel;

    //移动中
    public bool isMove;

    //删除时间
    float delTime = 0.3f;

    //得分
    int score = 0;
    public bool isLearn = false;


    void Start () {
    }

    //初始化
    public void init(){
        m_sprite = gameObject.GetComponent<SpriteRenderer>();
        // The resource path is built from id, so id 3 loads "Animal/k3".
        string m_path = "Animal/k" + id;
        Texture2D t2d = Resources.Load(m_path) as Texture2D;
        m_sprite.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f,0.5f));
    }

    //延迟删除 单位为S
    public void DelMySelf(float time=0){       
        // DelThis is called by name, so renaming that method silently breaks deletion.
        Invoke("DelThis",time);
    }

    //删除动画
    void DelThis(){
        // Unity's overloaded equality makes this true once the object is destroyed, so a pending
        // Invoke then does nothing.
        if(this==null){
            Debug.Log("A");
            return;
        }
        Vector3 toScale  = new Vector3(0 , 0 , gameObject.transform.localScale.z );        
        iTween.scaleTo(gameObject, 0.1f,0 , toScale);

        isXG = false;
        if(isXG){
            Invoke("ShowXG",0.05f);      
        }else{
            Invoke("ShowBoom",0.05f);
        }

        GameObject delSound = Instantiate( Resources.Load("Sound/DelSound")) as GameObject;

        // The popup appears only if AddScore added a nonzero total.
        if(score!=0){
            GameObject s = Instantiate( ScoreNumObject, new Vector3(transform.position.x ,transform.position.y,13 ), Quaternion.identity) as GameObject ;
            ScoreNum = s.GetComponent<Num7>();
            iTween.moveTo(s, 0.5f, 0, new Vector3(-0.2f ,3.2f   , 0));
            iTween.fadeTo(s, 0.3f, 0.2f, 0);
            Destroy(s,1f);
            ScoreNum.SetText("+"+score);
        }

        // Destruction waits 0.3s, so the 0.1s shrink and the effect scheduled at 0.05s both run
        // first.
        Destroy(gameObject,delTime);
        Destroy(delSound,delTime);
    }


    public GameObject ScoreNumObject;
    Num7 ScoreNum;

    void ShowXG(){
        GameObject XG = Resources.Load("Animal/XG") as GameObject;
        Vector3 pos = gameObject.transform.position;
        GameObject go = Instantiate(XG, pos,Quaternion.identity) as GameObject;
        Destroy(go,1f);
    }

    void ShowBoom(){
        //生成碎片
        for(int i=0;i<5;i++){        
            GameObject Block = Resources.Load("Block") as GameObject;
            Vector3 pos = transform.position;
            GameObject go = Instantiate(Block, pos,Quaternion.identity) as GameObject;
            go.GetComponent<BlockSP>().init(id);
            // Each fragment gets a uniform scale between 1.2 and 3.5.
            float RandScale = 1.2f+Random.value*2.3f;
            Vector3 thisScale = new Vector3(  RandScale , RandScale ,RandScale);   
            go.transform.localScale  =thisScale;


            float toX,toY,toZ=0;
            int rand=1;
            if(Random.value>0.5){
                rand = -1;
            }
            // toX falls between -5 and 5, with the side chosen at random.
            toX = (Random.value*rand) * 5;
            toY = Random.value* 1 + transform.position.y;
            // This value becomes the y of the second path point, between -9 and -6, so fragments
            // arc up and then fall below the board.
            toZ = -6 + Random.value * -3;
            Vector3[] path = new Vector3[]{new Vector3(toX, toY,transform.position.z), new Vector3(toX, toZ,transform.position.z)};
            iTween.moveToBezier(go, 0.8f, 0, path);

            Destroy(go,0.8f);
        }


        string boomEffect = "Animal/Boom";
        GameObject boomeffect = Resources.Load(boomEffect) as GameObject;
        Vector3 pos2 = gameObject.transform.position;
        GameObject go2 = Instantiate(boomeffect, pos2,Quaternion.identity) as GameObject;
        if(id!=7){
            go2.GetComponent<Boom>().init(id.ToString(),7);
        }else{
            // Id 7 has no frames to load, so its effect ends on its first frame.
            go2.GetComponent<Boom>().init(id.ToString(),0);
        }
    }

    //加分
    public void AddScore(int i){
        score += i;
    }

    //是否点击
    public void HideSelect(){
        // A zero duration snaps the tile back to full size.
        iTween.scaleTo(gameObject, 0.0f, 0, new Vector3(1 , 1 , 1));
        CancelInvoke("loop");
    }


    /// <summary>
    /// Shrinks to 0.8 over 0.5s, grows back over 0.3s, then reschedules itself every 0.8s until
    /// HideSelect cancels it.
    /// </summary>
    void loop(){
        iTween.scaleTo(gameObject, 0.5f, 0, new Vector3(0.8f , 0.8f , 0.8f));
        iTween.scaleTo(gameObject, 0.3f, 0.5f, new Vector3(1 , 1 , 1));
        Invoke("loop",0.8f);
    }


    public void ShowSelect(){
        // Ids above 6 never pulse.
        if(id>6)
            return;
        Invoke("loop",5);
    }
}
