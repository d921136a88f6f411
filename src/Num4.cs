public class Num4 : Num {
	public void SetText3(string s){
		SetText2 (s);
	}
}
