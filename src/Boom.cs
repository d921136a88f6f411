/*
 * Plays a short frame animation from Resources sprites and destroys its GameObject after the last
 * frame.
 */
using UnityEngine;

public class Boom : MonoBehaviour 
{
	protected float delTime=0.02f;
	private int count = 7;
	protected Sprite[] delSprite;
	private SpriteRenderer m_sprite;
	private int m_frame;
	void Start () {
		m_sprite=this.gameObject.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// init must run before the first frame tick, because Update reads delSprite; it loads
	/// Animal/&lt;url&gt;/del1 to del&lt;count&gt;.
	/// </summary>
	public void init(string url="1",int count=7)
	{
		this.count = count;
		delSprite=new Sprite[count];
		for(int i=1;i<=count;i++)
		{
			string url0="Animal/"+url+"/del"+i;
			Texture2D myTex2D=Resources.Load(url0) as Texture2D;
			// Each sprite covers the whole texture and has a centred pivot.
			delSprite[i-1]=Sprite.Create(myTex2D,new Rect(0.0F,0.0F,myTex2D.width,myTex2D.height),new Vector2(0.5F,0.5F));
		}
	}
	
	// Update is called once per frame
	void Update () {
		delTime-=Time.deltaTime;
		if(delTime<=0)
		{
			m_frame++;
			// With count 7, frames 1 to 6 are shown and the object is destroyed on the seventh
			// tick, about 0.14 s after it starts.
			if(m_frame>=count)
			{
				Destroy(this.gameObject);
			}else{
				m_sprite.sprite = delSprite[m_frame];
				delTime=0.02f;
			}
		}
	}
}
