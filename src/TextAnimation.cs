/*
 * Types out a UI Text's authored string one character at a time and starts again from empty each
 * time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour {

	private string Anim01Text;
	private string Anim02Text;

	private int c;
	private int waitcount;
	private int prewaitcount;

	public int wait;
	public int prewait;
	Text BaseText;

	int len;

	void Awake()
		{
		BaseText =GetComponent<Text>();
		Anim01Text =BaseText.text;
		len =Anim01Text.Length;
		}
	void OnEnable()
		{
		BaseText.text=string.Empty;
		c=0;
		waitcount=0;
		prewaitcount=0;
		Anim02Text =string.Empty;
		}

	void Update()
		{
	
		
		if(c < len)
			{
			// Nothing appears until prewaitcount passes prewait frames; after that a character is
			// added every wait+1 frames, so wait 2 adds one every third frame.
			if(prewaitcount >prewait){
       		if(waitcount > wait && c <len)
				{
				Anim02Text +=Anim01Text.Substring(c,1);
				BaseText.text =Anim02Text;
				c++;
				waitcount=0;
				
				if(c==len)
					{
					prewaitcount=0;
					}
			}

				waitcount++;
				
			}           
				prewaitcount++;
			}

		}
}
