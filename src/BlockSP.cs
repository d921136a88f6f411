/*
 * Colours a block's sprite by its type number: types 1 to 5 each get a fixed colour, and any other
 * value leaves it red.
 */
using UnityEngine;

public class BlockSP : MonoBehaviour
{
    public void init(int i)
    {
        Color co = Color.red;
        switch (i)
        {
            case 1:
                // Dividing by 255f keeps float division, mapping 0–255 channel values to 0–1: 96 /
                // 255f ≈ 0.376.
                co = new Color(96 / 255f, 255 / 255f, 96 / 255f);
                break;
            case 2:
                co = new Color(0 / 255f, 166 / 255f, 255 / 255f);
                break;
            case 3:
                co = new Color(192 / 255f, 51 / 255f, 255 / 255f);
                break;
            case 5:
                co = new Color(255 / 255f, 78 / 255f, 78 / 255f);
                break;
            case 4:
                co = new Color(255 / 255f, 255 / 255f, 78 / 255f);
                break;
        }
        GetComponent<SpriteRenderer>().color = co;
    }
}
