using UnityEngine;

/// <summary>
/// Shows "numerator/denominator"; the numerator's digits are the sprites NumeratorSurName + digit.
/// </summary>
public class FractionNumber : MonoBehaviour
{
    public string NumeratorSurName { get; set; }
    public int Numerator;
    public int Denominator;

    public void SetNumber(int num, int den)
    {
        Numerator = num;
        Denominator = den;
    }
}
