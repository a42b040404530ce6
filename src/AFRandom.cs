/*
 * Picks one stored item at random with probability proportional to its integer weight. Add keeps
 * the weight and item lists aligned by index, and entries persist across MakeResult calls until
 * Clear.
 */
using UnityEngine;
using System.Collections.Generic;



public class AFRandom {
    private List<int> probabilityList = new List<int>();
    private List<object> itemList = new List<object>();
    private static System.Random sharedRandom = new System.Random();

    public AFRandom() { }

    public void Add(int probability, object item)
    {
        probabilityList.Add(probability);
        itemList.Add(item);
    }

    public void Clear()
    {
        probabilityList.Clear();
        itemList.Clear();
    }

    //生成结果  生成结果之后结果不会消失  需要手动使用Clear()清理 不然添加的内容会累计影响结果
    public object MakeResult()
    {
        if (itemList.Count == 0)
        {
            return null;
        }
        return GetResult();
    }

    private object GetResult()
    {
        int sumProbability = SumProbability();//求所有物品的概率总和

        // The draw is walked down the weights, subtracting each until one exceeds what remains.
        // With weights 2, 3, 5 and a draw of 4, the first is skipped (4 becomes 2) and the second
        // is picked because 3 > 2.
        int rand = sharedRandom.Next(0, sumProbability);//生成[0, sumProbability)之间的随机数

        // When every weight is zero, the draw is 0 and no weight exceeds it, so the first item is
        // returned.
        object result = itemList[0];//将默认想要返回的值先赋为第一个

        for (int i = 0; i < probabilityList.Count; i++)
        {
            int probability = probabilityList[i];
            if (probability > rand)
            {
                result = itemList[i];
                break;
            }
            else
            {
                rand -= probability;
            }
        }

        return result;
    }

    //总概率
    private int SumProbability()
    {
        int sumProbability = 0;
        foreach (int probability in probabilityList)
        {
            sumProbability += probability;
        }

        return sumProbability;
    }
} 
