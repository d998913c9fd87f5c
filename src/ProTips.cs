/*
 * Picks one of fourteen tips at random when it starts and writes it into both text meshes every
 * frame. Because num is chosen only once, the same tip stays on screen for the object's lifetime,
 * and Update simply reapplies it. Exactly one branch below matches each value of num.
 */
using UnityEngine;

public class ProTips : MonoBehaviour {
	public TextMesh ProUp;
	public TextMesh ProDown;
	int num;

	void Start () {
	// The integer upper bound is exclusive, so num is 0 to 13, which matches one branch each.
	num = Random.Range(0,14);
	}
	

	void Update (){
		// The text is rewritten every frame even though num never changes after Start.
		if(num ==0)
		{
			ProUp.text = "Pro Tip: Coins can buy you time.";
			ProDown.text = "Pro Tip: Coins can buy you time.";
		}
		if(num == 1)
		{
			ProUp.text = "Pro Tip: Clicking ADS supports developer.";
			ProDown.text = "Pro Tip: Clicking ADS supports developer.";
		}
		if(num == 2)
		{
			ProUp.text = "Pro Tip: Try to stay in center.";
			ProDown.text = "Pro Tip: Try to stay in center.";
		}
		if(num == 3)
		{
			ProUp.text = "Pro Tip: Collecting fires helps you survive longer.";
			ProDown.text = "Pro Tip: Collecting fires helps you survive longer.";
		}
		if(num == 4)
		{
			ProUp.text = "Pro Tip: This game may seem to be hard. It is.";
			ProDown.text = "Pro Tip: This game may seem to be hard. It is.";
		}
		if(num == 5)
		{
			ProUp.text = "Pro Tip: If you like the game, rate it!";
			ProDown.text = "Pro Tip: If you like the game, rate it!";
		}
		if(num == 6)
		{
			ProUp.text = "Pro Tip: Try to keep ammo for the Boss. He's tough.";
			ProDown.text = "Pro Tip: Try to keep ammo for the Boss. He's tough.";
		}
		if(num == 7)
		{
			ProUp.text = "Pro Tip: Concentrate.";
			ProDown.text = "Pro Tip: Concentrate.";
		}
		if(num == 8)
		{
			ProUp.text = "Pro Tip: Bad things can happen if you party naked.";
			ProDown.text = "Pro Tip: Bad things can happen if you party naked.";
		}
		if(num == 9)
		{
			ProUp.text = "Pro Tip: This game can be addictive. Don't play.";
			ProDown.text = "Pro Tip: This game can be addictive. Don't play.";
		}
		if(num == 10)
		{
			ProUp.text = "Pro Tip: I played this game for 48 hours or more.";
			ProDown.text = "Pro Tip: I played this game for 48 hours or more.";
		}
		if(num == 11)
		{
			ProUp.text = "Pro Tip: Your friends won't ever beat your highscore if you cheat.";
			ProDown.text = "Pro Tip: Your friends won't ever beat your highscore if you cheat.";
		}
		if(num == 12)
		{
			ProUp.text = "Pro Tip: Don't play at work.";
			ProDown.text = "Pro Tip: Don't play at work.";
		}
		if(num == 13)
		{
			ProUp.text = "Pro Tip: Don't listen to Pro Tips.";
			ProDown.text = "Pro Tip: Don't listen to Pro Tips.";
		}
	}
}
