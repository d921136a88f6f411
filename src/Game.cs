/*
 * Runs a tap-to-clear tile board. A grid of Animal tiles drops in, and a tap removes one of these:
 * the connected group of same-id tiles, a single tile, every tile of one kind, or a recoloured
 * tile, depending on which tool mode is on. Each removal shifts that column down and pulls a blank
 * id-6 filler in at the top. Columns made only of blanks are then closed up by shifting later
 * columns left and shrinking maxW. After each move IsHasDelAnimal looks for a remaining group;
 * when none is left it sweeps the board, adds the end bonus, and NextLevel either loads the next
 * level or calls SaveMe. The isMove flag gates input while these timed Invoke and iTween steps
 * run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Game : MonoBehaviour {
	public GameObject m_GameScreen;
	GameScreen gameScreen;
	public GameObject m_SBSound_GameObject;
	AudioSource sbSound;
	public GameObject addSoundPrefab;

	/// <summary>
	/// Board indexed [column, row] with row 0 at the bottom; for every tile on the board
	/// animals[a.ax, a.ay] == a, and DelAnimal, MoveHAnimal and ResetAnimals each rewrite entries
	/// to keep that true.
	/// </summary>
	Animal[,] animals;
	int maxW = 10;
	int maxH = 10;
	/// <summary>
	/// World position of cell (0,0); cell (x,y) sits at (x*animalWidth+mw, y*animalWidth+mh), e.g.
	/// (3,0) is at (-0.97, -3.26).
	/// </summary>
	float mw = -2.89f;
	float mh = -3.26f;
	/// <summary>
	/// moveTime plus boomTime (0.6 s) is how long Update waits before rescanning the board;
	/// boomTime is also the delay before every fall tween starts.
	/// </summary>
	float moveTime = 0.3f;
	float delTime = 0.3f;
	float boomTime = 0.3f;
	float animalWidth = 0.64f;
	GameObject animalPrefab;
	bool isTest = true;
	/// <summary>
	/// Highest id for random tiles; Start lowers it to 5, so they get ids 1 to 5, while id 6 marks
	/// a blank filler that taps, flood fill, shuffling and the end sweep all skip.
	/// </summary>
	int animalMaxIndex = 6;
	Vector2 downClick;
	/// <summary>
	/// True while tiles animate or a level banner shows; Update and ResetAnimals ignore input until
	/// SetIsMove or IsHasDelAnimal clears it.
	/// </summary>
	bool isMove = false;
	bool isHasDel = false;
	int score;
	public Num ScoreNum;
	public Num4 TargetNum;
	public Num4 MaxScoreNum;
	/// <summary>
	/// At most one of czDel, IsChange and IsSZ is on at once, because each toggle method turns the
	/// other two off with a refund before turning its own on.
	/// </summary>
	bool czDel = false;
	bool IsChange=false;
	/// <summary>
	/// Score target for this level from GetLevelCount; IsWin needs score to go above it.
	/// </summary>
	int LevelMB;
	public Num2 ChangeNum;
	public Num2 HammerNum;
	public Num2 HourglassNum;
	public Num2 RefreshNum;
	bool isWin=false;
	public Gril gril;
	/// <summary>
	/// Tile id that the flood fill in GetDelAnimal matches; set from the tapped tile or from each
	/// cell IsHasDelAnimal scans.
	/// </summary>
	int SelectID = -1;

	bool isXG = false;
	ArrayList myDelArray;
	Animal xgAnimal ;

	/// <summary>
	/// End bonus indexed by how many tiles were left when no group remained: 0 left gives 2000, 3
	/// left 1820, 9 left 380; IsHasDelAnimal gives nothing for 10 or more.
	/// </summary>
	int[] OverScore = new int[]{2000,1980,1920,1820,1680,1500,1280,1020,720,380,0};
	public GameObject gameBG;
	public UnityEngine.UI.Image BG;
	bool isTX = false;
	AudioSource delSound;
	public AudioClip[] delSoundClips;
	public bool isDel;
	/// <summary>
	/// The group currently selected or hinted; cleared and refilled on each tap and each rescan.
	/// </summary>
	ArrayList DelAnimals;
	public UnityEngine.UI.Text Txt_Level,Txt_Score;
	// Use this for initialization
	void Start () {
		delSound = this.GetComponent<AudioSource>();
		DelAnimals = new ArrayList();
		// Score carries over between levels through GameData.score, which NextLevel writes before
		// reloading the scene.
		score = GameData.score;
		GameData.State = 1;
		ScoreNum.SetOldScore(score);
		ScoreNum.SetText(GameData.score.ToString());
		isWin = false;
		SetNums ();
		this.Invoke("SetNums",0.5f);
		gameScreen = m_GameScreen.GetComponent<GameScreen>();
		sbSound = m_SBSound_GameObject.GetComponent<AudioSource>();
		animalMaxIndex = 5;
		maxW = 10;
		maxH = 10;
		LevelMB = GetLevelCount(GameData.Level);
		MaxScoreNum.SetText(GameData.maxScore.ToString());
		TargetNum.SetText(LevelMB.ToString());
		Txt_Level.text = "Level "+GameData.Level;
		Txt_Score.text="Score "+LevelMB;
		// Level and target banners slide in, the second 0.5 s later, and slide off at 1.5 s;
		// isMove stays true and the board is only built at 2 s, after the banners.
		iTween.moveTo(Txt_Level.gameObject,0.5f,0,new Vector3(0,60));
		iTween.moveTo(Txt_Score.gameObject,0.5f,0.5f,new Vector3(0,-60));

		iTween.moveTo(Txt_Level.gameObject,0.5f,1.5f,new Vector3(-600,60));
		iTween.moveTo(Txt_Score.gameObject,0.5f,1.5f,new Vector3(-600,-60));
		isMove = true;
		this.Invoke("OnCreateGame",2);
	}

	public GameObject SJSound;
	public GameObject Img_SZBG;
	public UnityEngine.UI.Image Img_SZ,Img_SZBGJT;
	bool IsSZ=false;
    Animal SZAnimal;
    public UnityEngine.UI.Image Img_BC,Img_TB,Img_SL;
	void Update () {

		// Only runs while State is 1; GameButtonEvent.PauseGame sets it to 2.
		if (GameData.State != 1) {
			return;
		}
			if (isMove) {
				return;
			}
		
			if (Input.GetMouseButtonDown (0)) {
				downClick = GetClickPoint ();

				// Casting to int truncates, so this check catches negative cell indexes; columns
				// closed up by MoveHAnimal fall outside because maxW has shrunk.
				if ((int)downClick.x < 0 || (int)downClick.y < 0 || (int)downClick.x >= maxW || (int)downClick.y >= maxH) {
					return;
				}

				Animal targetAnimal = GetAnimal ((int)downClick.x, (int)downClick.y);
 			SelectID = targetAnimal.id;
				// Blank id-6 cells can't be tapped in any mode.
				if (SelectID == 6) {
					return;
				}
				// Drops the hint highlight that IsHasDelAnimal put on a group before this tap.
				for (int i = 0; i < DelAnimals.Count; i++) {
					Animal a = (Animal)DelAnimals [i];
					a.isSelect = false;
					a.HideSelect ();
				}
				DelAnimals.Clear ();
				DelAnimals = new ArrayList ();

		

				// Hammer mode removes just the tapped tile for 5 points, then the mode ends.
				if (czDel) {
					score += 5;
					targetAnimal.AddScore (5);
					DelAnimal (targetAnimal, 0.05f);
					MoveHAnimal ();
					gameScreen.SetHammer (false);
				} else if (IsChange) {
				
					// Change mode collects every tile on the board with the tapped id and removes
					// each for 25 points, e.g. 12 matching tiles give 300.
					int id = targetAnimal.id;
					for (int i = 0; i < maxW; i++) {
						for (int j = 0; j < maxH; j++) {
							if (GetAnimal (i, j).id == id) {
								DelAnimals.Add (GetAnimal (i, j));
							}
						}
					}
					for (int i = 0; i < DelAnimals.Count; i++) {
						Animal a = (Animal)DelAnimals [i];
						score += 25;
						a.AddScore (25);
						DelAnimal (a, i * 0.05f);
					}
					MoveHAnimal ();
					gameScreen.SetChange (false);
				} else if (IsSZ) {
					// Opens the picker once, lining its bar up with the tapped row and its pointer
					// with the tapped column, and disables the Btn_K button whose number equals
					// the tile's current id; ChangeColor finishes the step.
					if (!Img_SZBG.activeSelf) {
						Img_SZBG.SetActive (true);
						Img_SZ.gameObject.transform.position = new Vector3 (0, targetAnimal.transform.position.y + 1, Img_SZ.gameObject.transform.position.z);
						Img_SZBGJT.gameObject.transform.position = new Vector3 (targetAnimal.transform.position.x, Img_SZBGJT.gameObject.transform.position.y, Img_SZBGJT.gameObject.transform.position.z);

						SZAnimal = targetAnimal;
						for (int j = 1; j <= 5; j++) {
							UnityEngine.UI.Button b = GameObject.Find ("Btn_K" + j).GetComponent<UnityEngine.UI.Button> ();
							b.interactable = true;
							if (j == targetAnimal.id) {
								b.interactable = false;
							}
						}
					}

				} else {
					// On a normal tap the i-th tile of the group earns i*10+5, so a group of 3
					// gives 5+15+25 = 45, and removals are staggered 0.05 s apart. A lone tile is
					// not removed, and its isSelect mark is cleared so later fills can reach it.
					GetDelAnimal ((int)downClick.x, (int)downClick.y);
					if (DelAnimals.Count > 1) {
						for (int i = 0; i < DelAnimals.Count; i++) {
							Animal a = (Animal)DelAnimals [i];
							score += i * 10 + 5;
							a.AddScore (i * 10 + 5);
							DelAnimal (a, i * 0.05f);	
						}
						MoveHAnimal ();
					} else {
						targetAnimal.isSelect = false;
					}
				}
			// After any removal this ends the one-shot tool modes, shows the banner for the group
			// size, checks the target and blocks input until the rescan 0.6 s later.
			if (DelAnimals.Count > 1 || czDel|| IsChange) {
				czDel = false;
				IsChange = false;

				ShowWZ(DelAnimals.Count);

				
					IsWin ();
				isMove = true;
					this.Invoke ("IsHasDelAnimal", moveTime + boomTime);
					this.Invoke ("SetScore", 0.5f);

				}
				downClick = new Vector2(-1,-1);
			
		}

	}

/// <summary>
/// A count of -1 shows Img_SL (used by IsWin), 3 shows Img_BC and above 3 shows Img_TB; any other
/// count leaves both hidden and still restarts Img_BC's animator.
/// </summary>
void ShowWZ(int count){
	Img_BC.gameObject.SetActive (false);
	Img_TB.gameObject.SetActive (false);
		UnityEngine.UI.Image image = Img_BC;
		if (count == -1) {
			image =Img_SL;
			Img_SL.gameObject.SetActive (true);
		} else {
			if (count == 3) {
				Img_BC.gameObject.SetActive(true);
			} else if (count > 3) {
				image = Img_TB;
				Img_TB.gameObject.SetActive (true);
			}	
		}


	image.GetComponent<Animator>().Play(0);
}

	void  SetScore(){
		gril.HitGW ();
		ScoreNum.SetScore (score);
	}

	/// <summary>
	/// Recursive four-way flood fill from (mx,my). It adds each in-range tile that has id SelectID
	/// and is not blank, already marked or being removed, and marks it isSelect so it is visited
	/// once. Callers clear isSelect before the next fill.
	/// </summary>
	void GetDelAnimal(int mx,int my){
		if (mx < 0 || my < 0 || mx >= maxW || my >= maxH) {
			return;
		}
		Animal mAnimal = animals [mx,my];

		if (mAnimal.id == 6) {
			return;
		}
		if (mAnimal.id != SelectID) {
			return;
		}
		if (mAnimal.isSelect) {
			return;
		}
		if (mAnimal.isDel) {
			return;
		}
		mAnimal.isSelect = true;
		DelAnimals.Add (mAnimal);
		this.GetDelAnimal (mx,my+1);
		this.GetDelAnimal (mx,my-1);
		this.GetDelAnimal (mx+1,my);
		this.GetDelAnimal (mx-1,my);
	}

	public void OnCreateGame(){
		isMove = true;
		animals = new Animal[maxW,maxH];
		Vector3 pos = new Vector3(0,0,10);
		for (int i = 0; i < maxW*maxH; i++) {
			// Random.value can return 1.0, which gives animalMaxIndex+1, so the id is clamped to
			// stay within 1 to animalMaxIndex.
			int newId = (int)(1+Random.value*animalMaxIndex);
			if (newId > animalMaxIndex) {
				newId = animalMaxIndex;
			}
			animalPrefab = (GameObject)Resources.Load ("Animal/Animal");
			int x = i%maxW;
			int y = i/maxW;
			pos.x = x*animalWidth+mw;
			pos.y = y*animalWidth+mh;
			// Each tile starts above the screen and falls with a 0.01 s stagger; the last starts
			// at 0.99 s and lands at 1.99 s, so SetIsMove and the first scan at maxW*maxH*0.01+1 =
			// 2 s run after every tile has landed.
			Vector3 tempPos = new Vector3(pos.x,i*0.1f+6,10);
			GameObject go = (GameObject) Instantiate (animalPrefab, tempPos, Quaternion.identity);
			Animal animal = go.GetComponent ("Animal") as Animal;
			animal.id = newId;
			animal.init ();
			animal.transform.parent = this.transform;
			animal.ax = x;
			animal.ay = y;
			iTween.moveTo (go, 1, i*0.01f, pos,iTween.EasingType.easeInBack);
			go.name = ""+x+y;
			animals[x,y] = animal;
		}
		this.Invoke("PlayAddSound",0.5f);
		this.Invoke ("SetIsMove", maxW*maxH*0.01f+1);
		this.Invoke ("IsHasDelAnimal", maxW*maxH*0.01f+1);
	}
	void SetIsMove(){
		isMove = false;
	}

	Vector2 GetClickPoint(){
		Vector3 mPos = Input.mousePosition;
		mPos = Camera.allCameras[0].ScreenToWorldPoint(mPos);
		// Adding 0.5 before flooring rounds to the nearest cell centre: x = -0.77 gives
		// 2.12/0.64+0.5 = 3.81, so column 3.
		int index_x = (int)Mathf.Floor ((mPos.x - mw)/animalWidth+0.5f);
		int index_y = (int)Mathf.Floor ((mPos.y - mh)/animalWidth+0.5f);
		return new Vector2 (index_x,index_y);
	}

	void MoveAnimal(Animal an,float time){
		Vector3 tempPos = new Vector3(0,0,11);
		tempPos.x = an.ax*animalWidth+mw;
		tempPos.y = an.ay*animalWidth+mh;

		// The tween to the tile's cell lasts moveTime plus the removal stagger and starts after
		// boomTime.
		iTween.moveTo (an.gameObject, moveTime+time, boomTime, tempPos,iTween.EasingType.easeInOutBack);
	}

	/// <summary>
	/// Spawns the XG effect at xgAnimal's position, shrinks it to zero over 0.2 s after a 0.15 s
	/// delay and destroys it at 0.35 s.
	/// </summary>
	void ShowXGTeXiao(){
		GameObject xgPrefab = (GameObject)Resources.Load ("Animal/XG");
		xgPrefab.GetComponent<Boom>().init(xgAnimal.id.ToString());
		Vector3 tempPos =  xgAnimal.transform.position;
		GameObject go = Instantiate (xgPrefab, tempPos, Quaternion.identity) as GameObject;
		iTween.scaleTo(go,0.2f,0.15f,new Vector3(0,0,0));
		Destroy (go, 0.35f);
	}

	Animal GetAnimal(int ax,int ay){
		return animals [ax, ay];
	}

	/// <summary>
	/// Whatever the random draw or value, the new tile always gets id 6, so every tile made during
	/// play is a blank filler, placed straight at its cell without a tween.
	/// </summary>
	Animal CreateAnimal(int ax,int ay,int value = 0){
		Animal animal;
        int newId = (int)(1 + Random.value * animalMaxIndex);
        if (newId > animalMaxIndex)
        {
            newId = animalMaxIndex;
        }
        if (value > 0)
        {
            newId = 6;
        }
        newId = 6;
        animalPrefab = (GameObject)Resources.Load("Animal/Animal");
        Vector3 tempPos = new Vector3(ax * animalWidth + mw, ay * animalWidth + mh, 11);
        GameObject go = (GameObject)Instantiate(animalPrefab, tempPos, Quaternion.identity);
        animal = go.GetComponent("Animal") as Animal;
        animal.id = 6;
        animal.init();
        animal.transform.parent = this.transform;
        animal.ax = ax;
        animal.ay = ay;
        go.name = "" + animal.ax + animal.ay;
        return animal;
    }

	/// <summary>
	/// Removes one tile by shifting its column down: every tile above drops one row in the array
	/// and in ay, and a new blank made at row maxH (one above the top) fills row maxH-1. E.g.
	/// removing (4,2) moves rows 3..9 to 2..8 and puts the blank at (4,9).
	/// </summary>
	void DelAnimal(Animal animal,float time){
		animal.DelMySelf (time);
		Animal m_a = CreateAnimal (animal.ax,maxH,0);
		m_a.ay -=1;
		for (int j = animal.ay+1; j < maxH; j++) {
			Animal m_animal = animals[animal.ax,j];
			m_animal.ay -= 1;
			animals [m_animal.ax, m_animal.ay] = m_animal;
			m_animal.gameObject.name = "" + m_animal.ax + m_animal.ay;
			MoveAnimal(m_animal,time);
		}
		animals [m_a.ax,m_a.ay] = m_a;
		m_a.gameObject.name = "" + m_a.ax + m_a.ay;
		MoveAnimal(m_a,time);
	}

	/// <summary>
	/// Closes up blank columns. For each column made only of id-6 tiles, every tile in later
	/// columns has its ax reduced by one; the second pass then rewrites the array by new ax, left
	/// to right, so the shifted column overwrites the blank one. E.g. with column 2 blank, columns
	/// 3..9 become 2..8 and maxW drops to 9.
	/// </summary>
	void MoveHAnimal(){
		int ddCount = 0;
		for (int i = 0; i < maxW; i++) {
			int dCount=0;
			for (int j = 0; j < maxH; j++) {
				Animal a = animals [i,j];
				if (a.id == 6) {
					dCount += 1;
				}
			}
			if (dCount >= maxH) {
				ddCount += 1;
				for (int k = i+1; k < maxW; k++)
				{
					for(int ll=0;ll<maxH;ll++)
					{
						Animal a= animals[k,ll];
						a.ax -=1;
					}
				}
			}
		}
		for (int i = 0; i < maxW; i++) {
			for (int j = 0; j < maxH; j++) {
				Animal a = animals[i,j];
				animals [a.ax, a.ay] = a;
				a.gameObject.name = "" + a.ax + a.ay;
				MoveAnimal(a,0);
			}
		}
		maxW -= ddCount;
	}

	/// <summary>
	/// Rescans after each move: tries the flood fill from every non-blank cell and, at the first
	/// group of two or more, highlights it as a hint and returns with input enabled again.
	/// </summary>
	void IsHasDelAnimal(){
		isMove = false;
		for (int i = 0; i < maxW; i++) {
			for (int j = 0; j < maxH; j++) {
				// Each start cell begins with an empty list, and the isSelect marks are reset on
				// the group or single tile so the next fill can reach them.
				DelAnimals.Clear ();
				SelectID = GetAnimal (i, j).id;
				if (SelectID != 6) {
					this.GetDelAnimal (i, j);
				}
				if (DelAnimals.Count > 1) {
					for (int k = 0; k < DelAnimals.Count; k++) {
						Animal a = (Animal)DelAnimals [k];
						a.isSelect = false;
						a.ShowSelect ();
					}
					return;
				} else {
					GetAnimal (i, j).isSelect = false;
				}
			}
		}
		// With no group left, every remaining tile is removed column by column from the top, 0.1 s
		// apart, and counted for the bonus.
		int Count = 0;
		for (int i = 0; i < maxW; i++) {
			for (int j = maxH - 1; j >= 0; j--) {

				if(GetAnimal(i,j).id != 6) {
					GetAnimal (i, j).DelMySelf (Count*0.1f);
					Count += 1;
				}
			}
		}
		int tj=0;
		// OverScore is only read when 0 to 9 tiles remain.
		if (Count < 10) {
			score += OverScore [Count];
			tj = OverScore [Count];
		}

		// The banners are moved back on screen and replay the slide from Start, now showing the
		// bonus and the tiles left.
		Txt_Level.transform.position=new Vector3(6,0.6f,0);
		Txt_Score.transform.position=new Vector3(6,-0.6f,0);

		iTween.moveTo(Txt_Level.gameObject,0.5f,0,new Vector3(0,60));
		iTween.moveTo(Txt_Score.gameObject,0.5f,0.5f,new Vector3(0,-60));

		iTween.moveTo(Txt_Level.gameObject,0.5f,1.5f,new Vector3(-600,60));
		iTween.moveTo(Txt_Score.gameObject,0.5f,1.5f,new Vector3(-600,-60));
		Txt_Level.text = "Reward"+tj;
		Txt_Score.text="Remaining "+Count;

		ScoreNum.SetScore (score);



		// Waits for the sweep to finish: 25 tiles left take 2.5 s; 18 or fewer use a fixed 1.7 s.
		float dd = Count > 18 ? Count * 0.1f : 1.7f;
		// Taps stay blocked until the level is over, so the bonus is given once.
		isMove = true;
		this.Invoke ("NextLevel",dd);
	}

	void NextLevel(){

		// Checked again because the end bonus may have pushed score past the target.
		IsWin ();

		if (isWin) {
			GameData.score = score;
			GameData.SetMaxScore (GameData.score);
			GameData.Level += 1;
			// Drops any pending Invoke before the scene reloads with the new GameData.Level and
			// score.
			CancelInvoke ();
			Application.LoadLevel ("Game");
		} else {
			gameScreen.SaveMe ();
		}
	}

	/// <summary>
	/// Toggles the CZCount tool: a second press refunds it. Otherwise any active IsChange or IsSZ
	/// mode is ended with a refund, and with none in stock ShowCZScreen opens instead. Each use
	/// moves one count from CZCount to DJCZ, which GameData.GetData reports.
	/// </summary>
	public void CZAnimal(){
		if (czDel) {
			GameData.DJCZ--;
			czDel = false;
			GameData.CZCount++;
			gameScreen.SetHammer(false);
			SetNums ();
			return;
		} else if (IsChange) {
			GameData.YHCount++;
			GameData.DJQH--;
			IsChange=false;
			gameScreen.SetChange(false);
		}
		if (IsSZ) {
			GameData.SLCount++;
			IsSZ = false;
			gameScreen.SetTimeBtn (false);
			Img_SZBG.SetActive (false);
		}
		SetNums ();
		if (GameData.CZCount <= 0) {
			gameScreen.ShowCZScreen();
			return;
		}
		GameData.CZCount--;
		GameData.DJCZ++;
		czDel = true;
		gameScreen.SetHammer(true);
		SetNums ();
	}

	/// <summary>
	/// Same toggle pattern for YHCount and IsChange, with DJQH counting uses.
	/// </summary>
	public void IsChangeAnimal(){
		if(IsChange){
			GameData.YHCount++;
			GameData.DJQH--;
			IsChange=false;
			gameScreen.SetChange(false);
			SetNums ();
			return;
		}
		else if(czDel){
			GameData.CZCount++;
			czDel = false;
			gameScreen.SetHammer(false);
		}
		if (IsSZ) {
			GameData.SLCount++;
			IsSZ = false;
			gameScreen.SetTimeBtn (false);
			Img_SZBG.SetActive (false);
		}
		SetNums ();

		if (GameData.YHCount <= 0) {
			gameScreen.ShowXGScreen ();
			return;
		}
		GameData.DJQH++;
		GameData.YHCount--;
		SetNums ();
		IsChange = true;
		gameScreen.SetChange (true);
	}

	/// <summary>
	/// Gives the picked tile id i, reinitialises it and ends the mode; the stock was already taken
	/// in IsSZAnimal. Picking the tile's current id does nothing.
	/// </summary>
	public void ChangeColor(int i){
		if (SZAnimal.id == i) {
			return;
		}
		SZAnimal.id = i;
		SZAnimal.init ();
		Img_SZBG.SetActive (false);
		IsSZ = false;
		gameScreen.SetTimeBtn (false);
	}

	public void HideSZ(){
		Img_SZBG.SetActive (false);
	}
	/// <summary>
	/// Same toggle pattern for SLCount and IsSZ, with DJSL counting uses; the next tap picks the
	/// tile and ChangeColor recolours it.
	/// </summary>
	public void IsSZAnimal(){
		if(IsSZ){
			GameData.SLCount++;
			GameData.DJSL--;
			IsSZ=false;
			gameScreen.SetTimeBtn(false);
			Img_SZBG.SetActive (false);
			SetNums ();
			return;
		}
		else if(IsChange){
			GameData.YHCount++;
			GameData.DJQH--;
			IsChange=false;
			gameScreen.SetChange(false);
		}
		if (czDel) {
			GameData.CZCount++;
			czDel = false;
			gameScreen.SetHammer(false);
		}
		SetNums ();

		if (GameData.SLCount <= 0) {
			gameScreen.ShowJSScreen ();
			return;
		}
		gameScreen.SetTimeBtn(true);
		GameData.DJSL++;
		GameData.SLCount--;
		SetNums ();
		IsSZ = true;
	}

	/// <summary>
	/// Shuffles the board for one SXCount. The tiles are laid back out in the same column-by-column
	/// order at once with a zero-length tween, and the rescan is scheduled with zero delay, which
	/// also clears isMove.
	/// </summary>
	public void ResetAnimals(){
		if (isMove) {
			return;
		}
		if (GameData.SXCount <= 0) {
			gameScreen.ShowCPScreen();
			return;
		}
		for (int i = 0; i < DelAnimals.Count; i++) {
			Animal a = (Animal)DelAnimals [i];
			a.isSelect = false;
			a.HideSelect ();
		}
		GameData.SXCount--;
		SetNums ();
		GameData.DJSX++;
		isMove = true;
		ArrayList allAnimal = new ArrayList ();
		for (int i = 0; i < maxW; i++) {
			for (int j = 0; j < maxH; j++) {
				allAnimal.Add (GetAnimal(i,j));
			}
		}
		// ArraySwap leaves id-6 blanks in place, so every blank returns to its own cell and the
		// blank rows at the column tops keep their shape.
		ArrayListShuffle (allAnimal);
		int mj = 0;
		for (int i = 0; i < maxW; i++) {
			for (int j = 0; j < maxH; j++) {
				Animal mModel = allAnimal [mj] as Animal;
				mModel.ax = i;
				mModel.ay = j;
				Vector3 tempPos = new Vector3(mModel.ax*animalWidth+mw,mModel.ay*animalWidth+mh,10);
				iTween.moveTo(mModel.gameObject,0,0,tempPos);
				animals[i,j] = mModel;
				mj += 1;
			}
		}
		this.Invoke ("IsHasDelAnimal",0);
	}

	void ArrayListShuffle(ArrayList allAnimal){
		int c = allAnimal.Count;
		for (int i = 0; i < c; i++) {
			// The int form of Random.Range excludes the upper bound, so sj is always a valid
			// index.
			int sj = Random.Range (0, c);
			ArraySwap (allAnimal, i, sj);
		}
	}
	void ArraySwap(ArrayList allAnimal,int i,int j){
		Animal my = (Animal)allAnimal [i];
		Animal jj = (Animal)allAnimal [j];
		if (my.id == 6 || jj.id == 6) {
			return;
		}
		var temp = allAnimal [i];
		allAnimal [i] = allAnimal [j];
		allAnimal [j] = temp;
	}

	void PlayAddSound(){
		Vector3 p = new Vector3 (0,0,0);
		GameObject addSound = (GameObject) Instantiate (addSoundPrefab, p, Quaternion.identity);
		Destroy (addSound,1);
	}

	/// <summary>
	/// Shows each tool stock, or X at zero, and saves all four to PlayerPrefs.
	/// </summary>
	public void SetNums(){
		HammerNum.SetText (GameData.CZCount != 0 ? GameData.CZCount.ToString () : "X");
		HourglassNum.SetText (GameData.SLCount != 0 ? GameData.SLCount.ToString () : "X");
		RefreshNum.SetText (GameData.SXCount != 0 ? GameData.SXCount.ToString () : "X");
		ChangeNum.SetText (GameData.YHCount != 0 ? GameData.YHCount.ToString () : "X");
		PlayerPrefs.SetInt ("CZCount", GameData.CZCount);
		PlayerPrefs.SetInt ("SLCount", GameData.SLCount);
		PlayerPrefs.SetInt ("SXCount", GameData.SXCount);
		PlayerPrefs.SetInt ("YHCount", GameData.YHCount);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Level 3 needs 4500 and each later level 2020 more, e.g. level 4 needs 20+6000+500 = 6520.
	/// </summary>
	int GetLevelCount(int level){
		if (level == 1) {
			return 1000;
		} else if (level == 2) {
			return 2500;
		} else {
			return (level - 3) * 20 + (level - 1) * 2000 + 500;
		}
	}

	/// <summary>
	/// Fires once per level, when score goes strictly above the target: it shows Img_SL and sets
	/// isWin, which NextLevel reads.
	/// </summary>
	void IsWin(){
		if (!isWin && score > LevelMB) {
			ShowWZ(-1);
			isWin = true;
		}
	}


	public int GetScore(){
		return score;
	}

}


/// <summary>
/// Ignores both arguments and returns 1 or -1 at random.
/// </summary>
class MyCompare : System.Collections.IComparer
{
	
	public int Compare (object a, object b)
	{
		if (Random.value > 0.5) {
			return 1;
		}
		return -1;
	}
}
