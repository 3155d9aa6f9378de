using UnityEngine;

public class GameFunctions
{
    public static void ForceGarbageCollection ()
    {
        System.GC.Collect();
    }

    /// <summary>
    /// Fills the array with 0..Length-1 and then applies random swaps, so the result is a
    /// permutation with no repeats. Lengths above 255 do not fit in the byte counters.
    /// </summary>
    public static void GetRandomNonRepeatingValues (ref byte[] randomValuesArray, byte _numberOfIterations)
    {
        byte arrayLength = (byte)randomValuesArray.Length;
        int randomSelect1 = 0;
        int randomSelect2 = 0;
        byte tempVal;

        for (byte i = 0; i < arrayLength; i++)
        {
            randomValuesArray[i] = i;
        }


        // Draws of the same index are skipped, so fewer than _numberOfIterations swaps can actually
        // happen.
        for (byte i = 0; i < _numberOfIterations; i++)
        {
            // Choose a random number for the index for the list
            randomSelect1 = Random.Range(0, arrayLength);
            randomSelect2 = Random.Range(0, arrayLength);

            // Make sure we have not chosen the same value twice
            if (randomSelect1 != randomSelect2)
            {
                // Swap them!
                tempVal = randomValuesArray[randomSelect1];
                randomValuesArray[randomSelect1] = randomValuesArray[randomSelect2];
                randomValuesArray[randomSelect2] = tempVal;
            }
        }
    }
}
