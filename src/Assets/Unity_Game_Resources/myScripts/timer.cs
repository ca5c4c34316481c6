/*
 * Shows a time as three groups of ten digit objects: minutes in the hundreds group and the two
 * digits of the seconds in the tens and units groups. Within a group at most one digit is switched
 * on. setTime splits the time and redraws a group only when its digit changed since the previous
 * call. Awake and Start both hide every digit through init, and the hide methods reset one whole
 * group before a new digit is shown.
 */
using UnityEngine;

[System.Serializable]
 
public class timer : MonoBehaviour
{
	public GameObject hundreds_0;
	public GameObject hundreds_1;
	public GameObject hundreds_2;
	public GameObject hundreds_3;
	public GameObject hundreds_4;
	public GameObject hundreds_5;
	public GameObject hundreds_6;
	public GameObject hundreds_7;
	public GameObject hundreds_8;
	public GameObject hundreds_9;
	public GameObject tens_0;
	public GameObject tens_1;
	public GameObject tens_2;
	public GameObject tens_3;
	public GameObject tens_4;
	public GameObject tens_5;
	public GameObject tens_6;
	public GameObject tens_7;
	public GameObject tens_8;
	public GameObject tens_9;
	public GameObject units_0;
	public GameObject units_1;
	public GameObject units_2;
	public GameObject units_3;
	public GameObject units_4;
	public GameObject units_5;
	public GameObject units_6;
	public GameObject units_7;
	public GameObject units_8;
	public GameObject units_9;
	
	
	private   int Hundreds;
	private   int Tens;
	private   int Units;
	
	
	private   int oldHundreds;
	private   int oldTens;
	private   int oldUnits;
	
	
	private   int seconds;
	private   int minutes;
	
	
	private   int oldSeconds;	
	private   int oldMinutes;
	
	/// <summary>
	/// The -1 values match no digit, so the first setTime call redraws all three groups.
	/// </summary>
	public   timer()
	{
		oldTens           = -1;
		oldUnits          = -1;
		oldHundreds       = -1;
	}
	public virtual void  Awake (){ init(); }
	public virtual void  Start (){ init(); }
	
	/// <summary>
	/// function to hide all lap timer digits
	/// </summary>
	public virtual void  init (){
		hideAll();
		
	}
	
	/// <summary>
	/// Expects the time in seconds. For example, 125.7 gives seconds 5 and minutes 2, so it shows
	/// 2, 0, 5.
	/// </summary>
	public virtual void  setTime(float  num){
		
		// The remainder keeps its fraction until the int cast drops it, so 125.7 % 60 = 5.7
		// becomes 5.
		seconds = (int)(num % 60);

		// Whole minutes, with no upper limit; see the hundreds switch below.
		minutes = (int)Mathf.Floor(num/60);
		
		// Tens digit of the seconds: 47 * 0.1 = 4.7, which floors to 4. The % 10 never changes a
		// value below 60.
		float t = (Mathf.Floor((float)(seconds*0.1)) % 10);
		
		// Units digit of the seconds, so 47 gives 7; the % 100 has no effect on a value below 60.
		float u   = Mathf.Floor(seconds % 100 % 10);
		
		
		// u and t are floats compared against the stored ints; because both hold whole numbers,
		// the comparison is exact.
		if (u != oldUnits)
		{
			
			hideUnits();
			
			switch ((int)(u))
			{
			case 0:
				units_0.active = true;
				break;
			case 1:
				units_1.active = true;
				break;
			case 2:
				units_2.active = true;
				break;
			case 3:
				units_3.active = true;
				break;
			case 4:
				units_4.active = true;
				break;
			case 5:
				units_5.active = true;
				break;
			case 6:
				units_6.active = true;
				break;
			case 7:
				units_7.active = true;
				break;
			case 8:
				units_8.active = true;
				break;
			case 9:
				units_9.active = true;
				break;
			default:
				// nothing to see here! :)
				break;
			}
			
		}
		
		
		
		if (t != oldTens)
		{
			
			hideTens();
			
			switch ((int)t)
			{
			case 0:
				tens_0.active = true;
				break;
			case 1:
				tens_1.active = true;
				break;
			case 2:
				tens_2.active = true;
				break;
			case 3:
				tens_3.active = true;
				break;
			case 4:
				tens_4.active = true;
				break;
			case 5:
				tens_5.active = true;
				break;
			case 6:
				tens_6.active = true;
				break;
			case 7:
				tens_7.active = true;
				break;
			case 8:
				tens_8.active = true;
				break;
			case 9:
				tens_9.active = true;
				break;
			default:
				// nothing to see here! :)
				break;
			}
			
		}
		
		
		
		
		// Minutes of 10 or more match no case, so after the hide call the hundreds group stays
		// fully blank.
		if (minutes != oldHundreds)
		{
			
			hidehundreds();
			switch (minutes)
			{
			case 0:
				hundreds_0.active = true;
				break;
			case 1:
				hundreds_1.active = true;
				break;
			case 2:
				hundreds_2.active = true;
				break;
			case 3:
				hundreds_3.active = true;
				break;
			case 4:
				hundreds_4.active = true;
				break;
			case 5:
				hundreds_5.active = true;
				break;
			case 6:
				hundreds_6.active = true;
				break;
			case 7:
				hundreds_7.active = true;
				break;
			case 8:
				hundreds_8.active = true;
				break;
			case 9:
				hundreds_9.active = true;
				break;
			
			}
			
		}
		
		// Records the shown digits, so the next call can skip any group whose digit is unchanged.
		oldHundreds = minutes;
		oldUnits    = (int)u;
		oldTens     = (int)t;
		
		oldSeconds  = seconds;
		
		oldMinutes  = minutes;
		
	}
	
	
	/// <summary>
	/// Blanks every group, but the stored digits are left alone; a later setTime with the same
	/// values will therefore not redraw them.
	/// </summary>
	public virtual void  hideAll (){
		hidehundreds();
		hideTens();
		hideUnits();
	}
	public virtual void  hidehundreds (){
		hundreds_0.active = false;
		hundreds_1.active = false;
		hundreds_2.active = false;
		hundreds_3.active = false;
		hundreds_4.active = false;
		hundreds_5.active = false;
		hundreds_6.active = false;
		hundreds_7.active = false;
		hundreds_8.active = false;
		hundreds_9.active = false;
	}
	public virtual void  hideUnits (){
		units_0.active = false;
		units_1.active = false;
		units_2.active = false;
		units_3.active = false;
		units_4.active = false;
		units_5.active = false;
		units_6.active = false;
		units_7.active = false;
		units_8.active = false;
		units_9.active = false;
	}
	public virtual void  hideTens (){
		tens_0.active = false;
		tens_1.active = false;
		tens_2.active = false;
		tens_3.active = false;
		tens_4.active = false;
		tens_5.active = false;
		tens_6.active = false;
		tens_7.active = false;
		tens_8.active = false;
		tens_9.active = false;
	}
	public virtual void  setTimeOLD(float  num){
		
	}
}
