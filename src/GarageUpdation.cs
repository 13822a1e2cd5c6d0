/*
 * Drives a garage screen that shows one car from CarsArray at a time, with its matching stats
 * panel from CarQualities, and lets the player step through the cars with left and right arrows.
 * OnEnable resets the view to car 0. leftButton and rightButton each find the first active car and
 * swap it for its neighbour. Each step then shows either the Go button or that car's purchase
 * button, depending on a saved "carpurchased" flag. PurchaseFunction spends saved coins to set
 * that flag, and goButton saves the shown car's index under "car" before handing over to the mode
 * panel. Ownership and coins live in PlayerPrefs, so each step rebuilds the buttons from saved
 * values rather than from fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
/// <summary>
/// Indices line up across the arrays: car n in CarsArray pairs with CarQualities[n] and, for n from
/// 1 to 10, with PurchaseButtons[n-1]. Car 0 has no purchase button, so the code expects 11 cars,
/// 11 stats panels and 10 purchase buttons.
/// </summary>
public class GarageUpdation : MonoBehaviour
{
    public AudioSource Asource;//button audio source
    public AudioClip Aclip;//button audi clip
    /// <summary>
    /// Only one entry is meant to be active at a time, and the arrow methods find the current car
    /// by testing activeInHierarchy, so the active flag itself is the selection state.
    /// </summary>
    public GameObject[] CarsArray;//so that we can go back & forth
    public GameObject[] CarQualities;//show the stats of each car
    public GameObject LeftButton;//buttons to change cars
    public GameObject RightButton;
    /// <summary>
    /// Entry i belongs to car i+1 and stays visible only while that car is on screen and not yet
    /// owned.
    /// </summary>
    public GameObject[] PurchaseButtons;//for buyable cars
    /// <summary>
    /// Hidden whenever the shown car is unowned, so a car cannot be picked before its flag is
    /// saved.
    /// </summary>
    public GameObject GoButton;//to start level
    /// <summary>
    /// Shown by PurchaseFunction in place of the garage when the coin balance is too low.
    /// </summary>
    public GameObject NotEnoughPrice;//not enough coins panel
    /// <summary>
    /// Hidden both by PurchaseFunction on a failed purchase and by goButton, so either path leaves
    /// the garage.
    /// </summary>
    public GameObject Garage;//garage panel
    public GameObject ModePanel;//mode panel
    /// <summary>
    /// Resets to car 0 every time the component is enabled, whatever car was shown before. Car 0
    /// needs no ownership check, so Go is shown unconditionally, and the left arrow is hidden
    /// because there is no earlier car.
    /// </summary>
    void OnEnable()
    {
        // Clears the warning panel that PurchaseFunction may have shown on an earlier visit.
        NotEnoughPrice.SetActive(false);//nt eough coin panel
        CarsArray[0].SetActive(true);//first car
        CarQualities[0].SetActive(true);//first car quality
        LeftButton.SetActive(false);//left arrow button
        RightButton.SetActive(true);//right arrow button
        GoButton.SetActive(true);//Go
        //all purchase buttons instance false
        for(int i=0; i<=9; i++)
        {
            // The loop bound is fixed at 9 rather than PurchaseButtons.Length, so the array must
            // hold at least 10 entries.
            PurchaseButtons[i].SetActive(false);
        }
        //car qualities of other carss
        for(int i=1; i<CarQualities.Length; i++)
        {
            // Starts at 1 so that stats panel 0, shown above, stays visible.
            CarQualities[i].SetActive(false);
        }
        //car instances in the garage
        for(int i=1; i<CarsArray.Length; i++)
        {
            // Also starts at 1, so car 0 stays the only active car, which is what the arrow
            // methods test for.
            CarsArray[i].SetActive(false);
        }
    }
    /// <summary>
    /// Steps back one car. The else-if chain tests cars 1 to 10 in order and acts on the first
    /// active one, so if several were active the lowest index wins. Car 0 is never tested. If no
    /// car is active, as after goButton or a failed purchase, only the click sound plays.
    /// </summary>
    public void leftButton()
    {
        // The sound plays before any branch test, so it is heard even when no branch matches.
        Asource.PlayOneShot(Aclip);//button sound
        // Going from car 1 to car 0: car 0 needs no purchase, so Go is shown and every purchase
        // button is hidden, with no flag read.
        if(CarsArray[1].activeInHierarchy)
        {
            CarsArray[0].SetActive(true);//first car
            CarsArray[1].SetActive(false);//second car
            // Car 0 is the first car, so the left arrow is hidden here, as in OnEnable.
            LeftButton.SetActive(false);//left arrow button
            RightButton.SetActive(true);//right arrow button
            GoButton.SetActive(true);//Go
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            // All ten purchase buttons are cleared here, because car 1's button may still be
            // showing from the previous step.
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(true);
            // Only stats panel 0 stays active. The others are cleared one by one because the
            // previously shown index is not stored anywhere.
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
        }
        else if(CarsArray[2].activeInHierarchy)
        {
            // Going from car 2 to car 1. Both arrows are shown because car 1 has neighbours on
            // both sides.
            CarsArray[1].SetActive(true);
            CarsArray[2].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[1].SetActive(false);
            // PurchaseButtons[0] is left out of this list because the ownership test below sets it
            // either way.
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(true);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car2 if not purchased
            if(PlayerPrefs.GetInt("carpurchased1",0)>=1)
            {
                // Any saved value of 1 or more counts as owned, and the default 0 means unowned.
                // Car 1's flag is "carpurchased1" and its button is PurchaseButtons[0], one index
                // lower than the car.
                GoButton.SetActive(true);
                PurchaseButtons[0].SetActive(false);
            }
            else
            {
                // Unowned: Go is hidden so the car cannot be chosen, and the car's purchase button
                // takes its place.
                GoButton.SetActive(false);
                PurchaseButtons[0].SetActive(true);
            }
        }
        else if(CarsArray[3].activeInHierarchy)
        {
            // Going from car 3 to car 2, in the same pattern: the target car's flag is
            // "carpurchased2" and its button is PurchaseButtons[1].
            CarsArray[2].SetActive(true);
            CarsArray[3].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            // Every purchase button except index 1 is hidden. Index 1 is settled by the ownership
            // test below, so the shown car's button is written only once per step.
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(true);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car3 if not purchased
            if(PlayerPrefs.GetInt("carpurchased2",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[1].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[1].SetActive(true);
            }
        }
        else if(CarsArray[4].activeInHierarchy)
        {
            // Going from car 4 to car 3: flag "carpurchased3", button PurchaseButtons[2], stats
            // panel 3.
            CarsArray[3].SetActive(true);
            CarsArray[4].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(true);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car4 if not purchased
            if(PlayerPrefs.GetInt("carpurchased3",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[2].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[2].SetActive(true);
            }
        }
        else if(CarsArray[5].activeInHierarchy)
        {
            // Going from car 5 to car 4: flag "carpurchased4", button PurchaseButtons[3], stats
            // panel 4.
            CarsArray[4].SetActive(true);
            CarsArray[5].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(true);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car5 if not purchased
            if(PlayerPrefs.GetInt("carpurchased4",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[3].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[3].SetActive(true);
            }
        }
        else if(CarsArray[6].activeInHierarchy)
        {
            // Going from car 6 to car 5: flag "carpurchased5", button PurchaseButtons[4], stats
            // panel 5.
            CarsArray[5].SetActive(true);
            CarsArray[6].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(true);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car6 if not purchased
            if(PlayerPrefs.GetInt("carpurchased5",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[4].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[4].SetActive(true);
            }
        }
        else if(CarsArray[7].activeInHierarchy)
        {
            // Going from car 7 to car 6: flag "carpurchased6", button PurchaseButtons[5], stats
            // panel 6.
            CarsArray[6].SetActive(true);
            CarsArray[7].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(true);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car7 if not purchased
            if(PlayerPrefs.GetInt("carpurchased6",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[5].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[5].SetActive(true);
            }
        }
        else if(CarsArray[8].activeInHierarchy)
        {
            // Going from car 8 to car 7: flag "carpurchased7", button PurchaseButtons[6], stats
            // panel 7.
            CarsArray[7].SetActive(true);
            CarsArray[8].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(true);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car8 if not purchased
            if(PlayerPrefs.GetInt("carpurchased7",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[6].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[6].SetActive(true);
            }
        }
        else if(CarsArray[9].activeInHierarchy)
        {
            // Going from car 9 to car 8: flag "carpurchased8", button PurchaseButtons[7], stats
            // panel 8.
            CarsArray[8].SetActive(true);
            CarsArray[9].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(true);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car9 if not purchased
            if(PlayerPrefs.GetInt("carpurchased8",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[7].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[7].SetActive(true);
            }
        }
        else if(CarsArray[10].activeInHierarchy)
        {
            // Going from car 10 to car 9: flag "carpurchased9", button PurchaseButtons[8], stats
            // panel 9.
            CarsArray[9].SetActive(true);
            CarsArray[10].SetActive(false);
            LeftButton.SetActive(true);
            // Car 10 is the only car where rightButton hides the right arrow, so stepping back
            // from it shows the arrow again.
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(true);
            CarQualities[10].SetActive(false);
            //purchase condition for car10 if not purchased
            if(PlayerPrefs.GetInt("carpurchased9",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[8].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[8].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Steps forward one car, mirroring leftButton. It tests cars 0 to 9 in order, acts on the
    /// first active one, and shows car k+1 with its stats panel. When car k+1 is unowned, it shows
    /// PurchaseButtons[k] instead of Go. Car 10 is never tested, and the right arrow is hidden on
    /// reaching it, so the walk stops there.
    /// </summary>
    public void rightButton()
    {
        Asource.PlayOneShot(Aclip);//button sound
        if(CarsArray[0].activeInHierarchy)
        {
            // Going from car 0 to car 1: the left arrow appears because there is now an earlier
            // car to return to.
            CarsArray[1].SetActive(true);//second car
            CarsArray[0].SetActive(false);//first car
            LeftButton.SetActive(true);//left arrow button
            RightButton.SetActive(true);//right arrow button
            //car buy button instances
            PurchaseButtons[1].SetActive(false);
            // PurchaseButtons[0] is left to the ownership test below; the rest are hidden.
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(true);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car2 if not purchased
            if(PlayerPrefs.GetInt("carpurchased1",0)>=1)
            {
                // Worked case: with "carpurchased1" saved as 1, Go shows and PurchaseButtons[0]
                // hides. With the key missing, GetInt returns 0 and the reverse happens.
                GoButton.SetActive(true);
                PurchaseButtons[0].SetActive(false);
            }
            else
            {
                // Go is hidden in the same step that shows the purchase button, so an unowned car
                // never has both visible.
                GoButton.SetActive(false);
                PurchaseButtons[0].SetActive(true);
            }
        }
        else if(CarsArray[1].activeInHierarchy)
        {
            // Going from car 1 to car 2: flag "carpurchased2", button PurchaseButtons[1], stats
            // panel 2.
            CarsArray[2].SetActive(true);
            CarsArray[1].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(true);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car3 if not purchased
            if(PlayerPrefs.GetInt("carpurchased2",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[1].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[1].SetActive(true);
            }
        }
        else if(CarsArray[2].activeInHierarchy)
        {
            // Going from car 2 to car 3: flag "carpurchased3", button PurchaseButtons[2], stats
            // panel 3.
            CarsArray[3].SetActive(true);
            CarsArray[2].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(true);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car4 if not purchased
            if(PlayerPrefs.GetInt("carpurchased3",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[2].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[2].SetActive(true);
            }
        }
        else if(CarsArray[3].activeInHierarchy)
        {
            // Going from car 3 to car 4: flag "carpurchased4", button PurchaseButtons[3], stats
            // panel 4.
            CarsArray[4].SetActive(true);
            CarsArray[3].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(true);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car5 if not purchased
            if(PlayerPrefs.GetInt("carpurchased4",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[3].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[3].SetActive(true);
            }
        }
        else if(CarsArray[4].activeInHierarchy)
        {
            // Going from car 4 to car 5: flag "carpurchased5", button PurchaseButtons[4], stats
            // panel 5.
            CarsArray[5].SetActive(true);
            CarsArray[4].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(true);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car6 if not purchased
            if(PlayerPrefs.GetInt("carpurchased5",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[4].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[4].SetActive(true);
            }
        }
        else if(CarsArray[5].activeInHierarchy)
        {
            // Going from car 5 to car 6: flag "carpurchased6", button PurchaseButtons[5], stats
            // panel 6.
            CarsArray[6].SetActive(true);
            CarsArray[5].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(true);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car7 if not purchased
            if(PlayerPrefs.GetInt("carpurchased6",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[5].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[5].SetActive(true);
            }
        }
        else if(CarsArray[6].activeInHierarchy)
        {
            // Going from car 6 to car 7: flag "carpurchased7", button PurchaseButtons[6], stats
            // panel 7.
            CarsArray[7].SetActive(true);
            CarsArray[6].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(true);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car8 if not purchased
            if(PlayerPrefs.GetInt("carpurchased7",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[6].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[6].SetActive(true);
            }
        }
        else if(CarsArray[7].activeInHierarchy)
        {
            // Going from car 7 to car 8: flag "carpurchased8", button PurchaseButtons[7], stats
            // panel 8.
            CarsArray[8].SetActive(true);
            CarsArray[7].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(true);
            CarQualities[9].SetActive(false);
            CarQualities[10].SetActive(false);
            //purchase condition for car9 if not purchased
            if(PlayerPrefs.GetInt("carpurchased8",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[7].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[7].SetActive(true);
            }
        }
        else if(CarsArray[8].activeInHierarchy)
        {
            // Going from car 8 to car 9: flag "carpurchased9", button PurchaseButtons[8], stats
            // panel 9.
            CarsArray[9].SetActive(true);
            CarsArray[8].SetActive(false);
            LeftButton.SetActive(true);
            RightButton.SetActive(true);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[9].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(true);
            CarQualities[10].SetActive(false);
            //purchase condition for car10 if not purchased
            if(PlayerPrefs.GetInt("carpurchased9",0)>=1)
            {
                GoButton.SetActive(true);
                PurchaseButtons[8].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[8].SetActive(true);
            }
        }
        else if(CarsArray[9].activeInHierarchy)
        {
            // Going from car 9 to car 10, the last car.
            CarsArray[10].SetActive(true);
            CarsArray[9].SetActive(false);
            LeftButton.SetActive(true);
            // Car 10 is the last car, so the right arrow is hidden here; leftButton shows it again
            // on the way back.
            RightButton.SetActive(false);
            //car buy button instances
            PurchaseButtons[0].SetActive(false);
            // Every button except index 9, the one for car 10, is hidden here.
            PurchaseButtons[1].SetActive(false);
            PurchaseButtons[2].SetActive(false);
            PurchaseButtons[3].SetActive(false);
            PurchaseButtons[4].SetActive(false);
            PurchaseButtons[5].SetActive(false);
            PurchaseButtons[6].SetActive(false);
            PurchaseButtons[7].SetActive(false);
            PurchaseButtons[8].SetActive(false);
            //car qualities instances
            CarQualities[0].SetActive(false);
            CarQualities[1].SetActive(false);
            CarQualities[2].SetActive(false);
            CarQualities[3].SetActive(false);
            CarQualities[4].SetActive(false);
            CarQualities[5].SetActive(false);
            CarQualities[6].SetActive(false);
            CarQualities[7].SetActive(false);
            CarQualities[8].SetActive(false);
            CarQualities[9].SetActive(false);
            // Stats panel 10 is the highest index used, so CarQualities must hold 11 entries.
            CarQualities[10].SetActive(true);
            //purchase condition for car11 if not purchased
            if(PlayerPrefs.GetInt("carpurchased10",0)>=1)
            {
                // "carpurchased10" is the highest flag this screen reads. PurchaseFunction writes
                // it when given ButtonNumber 10.
                GoButton.SetActive(true);
                PurchaseButtons[9].SetActive(false);
            }
            else
            {
                GoButton.SetActive(false);
                PurchaseButtons[9].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Buys car ButtonNumber for ButtonNumber times 5000 coins. ButtonNumber is the car index, not
    /// the button index, and must be 1 to 10 because it builds the key "carpurchased"+ButtonNumber
    /// and picks PurchaseButtons[ButtonNumber-1]. Example: ButtonNumber 10 costs 50000, so 52000
    /// coins leave 2000, "carpurchased10" becomes 1, PurchaseButtons[9] hides and Go appears.
    /// </summary>
    public void PurchaseFunction(int ButtonNumber)
    {
        Asource.PlayOneShot(Aclip);//button sound
        // The coin threshold is the price taken below. For example, car 3 needs at least 15000
        // coins.
        if(PlayerPrefs.GetInt("coins",0)>=ButtonNumber*5000)
        {
            // The balance is read again rather than cached. The result cannot go below zero,
            // because the check above ensures the price fits.
            PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins",0)-ButtonNumber*5000);
            // The flag is written as 1, which the arrow methods read as owned through their >= 1
            // test.
            PlayerPrefs.SetInt("carpurchased" + ButtonNumber,1);
            // Hiding the button and showing Go here updates the car already on screen, because the
            // arrow methods read the flag only on the next step.
            PurchaseButtons[ButtonNumber-1].SetActive(false);
            GoButton.SetActive(true);
        }
        else
        {
            // Not enough coins, so nothing is spent. The garage is replaced by the warning panel
            // and all 11 cars are hidden, so the arrow methods find no active car until OnEnable
            // runs again and shows car 0.
            Garage.SetActive(false);
            NotEnoughPrice.SetActive(true);
            for(int i=0; i<=10; i++)
            {
                CarsArray[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Saves the shown car's index under "car" and moves on to the mode panel.
    /// </summary>
    public void goButton()
    {
        Asource.PlayOneShot(Aclip);//button sound
        // The loop does not stop at the first match, so if several cars are active the highest
        // index is saved. If none is active, "car" keeps its earlier value. Example: with car 4
        // active, "car" becomes 4.
        for(int i=0; i<11; i++)
        {
            if(CarsArray[i].activeInHierarchy)
            {
                PlayerPrefs.SetInt("car",i);//get the index of the car onn the array
            }
        }
        Garage.SetActive(false);//garage panel instance false
        ModePanel.SetActive(true);//mode panel instance true
        // Cars are hidden only after the index is saved; hiding them first would leave the loop
        // above with no active car to find.
        for(int i=0; i<=10; i++)
        {
            CarsArray[i].SetActive(false);
        }
    }
}
