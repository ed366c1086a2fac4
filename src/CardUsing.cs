/*
 * A menu page with no behaviour beyond its base page's Show and Hide.
 */
using UnityEngine;

public class CardUsing : MenuPage {
}
