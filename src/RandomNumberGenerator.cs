/*
 * Helpers that produce random integers with Unity's Random: a coroutine that picks an index
 * outside three used values and writes it to a PathHandler, a builder of distinct values from a
 * range, and an in-place shuffle that swaps neighbours.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomNumberGenerator {


    public IEnumerator NumberGenerator (GameObject pGameObject, int piMaxLimit, int piUdsedNo1, int piUdsedNo2, int piUdsedNo3, bool pbNumberIsFound = false)
    {

        yield return null;
            while (!pbNumberIsFound)
            {
                // Up to three draws per frame, and if all hit used values, the loop tries again
                // next frame.
                for (int i = 1; i <= 3; i++)
                {
                    // The int upper bound is exclusive, so values run from 0 to piMaxLimit - 1.
                    int iRandNumber = Random.Range(0, piMaxLimit);

                    if (iRandNumber != piUdsedNo1 && iRandNumber != piUdsedNo2 && iRandNumber != piUdsedNo3)
                    {
                        pGameObject.GetComponent<PathHandler>().Index = iRandNumber;
                        pbNumberIsFound = true;
                        break;
                    }
                }
                yield return null;
            }
    }

    public int[] NumberGenerator(int piMinLimit, int piMaxLimit, int miLength)
    {
        List<int> vContainer = new List<int>();

        for(int i = 0; i < miLength; i++)
        {
            int iRandomNumber = Random.Range(piMinLimit, piMaxLimit);

            if(i == 0)
            {
                vContainer.Add(iRandomNumber);
            }
            else
            {
                // Redraws until the value is new, so it only ends if miLength is at most
                // piMaxLimit - piMinLimit.
                while (true)
                {
                    iRandomNumber = Random.Range(piMinLimit, piMaxLimit);
                    if (!Search(vContainer, iRandomNumber))
                    {
                        vContainer.Add(iRandomNumber);
                        break;
                    }
                }
            }
        }
        return vContainer.ToArray();
    }

    private bool Search(List<int> Container, int number)
    {
        foreach (int a in Container)
        {
            if (a == number) 
            { 
                return true; 
            }
        }
        return false;
    }

    public int[] NumbersReshuffle(int[] numbers)
    {
        for(int i = 0; i < numbers.Length; i++)
        {
            // For two or more elements, Index runs from 0 to Length - 2, so Index + 1 stays in
            // range; Length 4 gives 0, 1 or 2.
            int Index = Random.Range(0, 1000) % (numbers.Length - 1);
            int a = numbers[Index];
            numbers[Index] = numbers[Index + 1];
            numbers[Index + 1] = a;
        }
        return numbers;
    }
}
