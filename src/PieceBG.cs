/*
 * Lays out a nine-piece frame around BgSprite once at Start. It treats BgSprite's local position
 * as the top-left corner of a width by height box, puts the corner sprites at the four corners and
 * the edge sprites at the middle of each side, then sizes them.
 */
using Metro;
using UnityEngine;

public class PieceBG : MonoBehaviour
{
    public int width;
    public int height;

    public UISprite BgSprite;
    public UISprite LSprite;
    public UISprite LDSprite;
    public UISprite LTSprite;
    public UISprite RSprite;
    public UISprite RDSprite;
    public UISprite RTSprite;
    public UISprite TSprite;
    public UISprite DSprite;
   
    public PieceBG() { }
	// Use this for initialization
	void Start ()
    {
        
        Transform mt = BgSprite.transform;
       
        BgSprite.transform.localScale = Vector3.one;
        LSprite.transform.localScale = Vector3.one;
        LDSprite.transform.localScale = Vector3.one;
        LTSprite.transform.localScale = Vector3.one;

        RSprite .transform.localScale = Vector3.one;
        RDSprite.transform.localScale = Vector3.one;
        RTSprite.transform.localScale = Vector3.one;

        TSprite.transform.localScale = Vector3.one;
        DSprite.transform.localScale = Vector3.one; 

        // Y decreases downward from the top-left origin. height/2 and width/2 are integer
        // divisions, so an odd height of 101 gives an offset of 50.
        LSprite.transform.localPosition =  new Vector3(mt.localPosition.x, mt.localPosition.y - height/2, 0);
        LDSprite.transform.localPosition = new Vector3(mt.localPosition.x, mt.localPosition.y - height, 0);
        LTSprite.transform.localPosition = new Vector3(mt.localPosition.x, mt.localPosition.y, 0);

        RSprite.transform.localPosition = new Vector3(mt.localPosition.x+width, mt.localPosition.y - height / 2, 1);
        RDSprite.transform.localPosition = new Vector3(mt.localPosition.x + width, mt.localPosition.y - height, 0);
        RTSprite.transform.localPosition = new Vector3(mt.localPosition.x + width, mt.localPosition.y, 0);

        TSprite.transform.localPosition = new Vector3(mt.localPosition.x + width / 2, mt.localPosition.y, 0);
        DSprite.transform.localPosition = new Vector3(mt.localPosition.x + width / 2, mt.localPosition.y - height, 0);

        BgSprite.width = width;
        BgSprite.height = height;
        // Edge pieces are 50 units thick and 50 shorter than their side. For width 300, TSprite
        // and DSprite are 250 wide, while the left and right pieces take height - 50 as their
        // width.
        RSprite.width = LSprite.width = height - 50;
        RSprite.height = LSprite.height = 50;

        DSprite.width = TSprite.width = width - 50;
        DSprite.height = TSprite.height = 50;

        // Corner pieces keep the native size of their sprites.
        RDSprite.MakePixelPerfect();
        LDSprite.MakePixelPerfect();
        RTSprite.MakePixelPerfect();
        LTSprite.MakePixelPerfect(); 
    }
	
	
}
