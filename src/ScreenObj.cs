/*
 * An Enemy subclass that adds nothing and behaves exactly as Enemy.
 */
using UnityEngine;

public class ScreenObj : Enemy 
{		
}
