/*
 * Picks a random recording asset for a car model, avoiding names among the last three handed out
 * when the model has more recordings than are remembered.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackRecordings : MonoBehaviour
{
    private Queue<string> lastUsedNames = new Queue<string>();

    public TextAsset[] bullet;
    public TextAsset[] blaze;
    public TextAsset[] r18;
    public TextAsset[] sunstorm;
    public TextAsset[] tsunami;
    public TextAsset[] vice;

    public string GetRandomForCar(CarModel model)
    {
        TextAsset[] array = null;
        switch (model)
        {
            case CarModel.Blaze:
                array = blaze;
                break;
            case CarModel.Bullet:
                array = bullet;
                break;
            case CarModel.R18:
                array = r18;
                break;
            case CarModel.Sunstorm:
                array = sunstorm;
                break;
            case CarModel.Tsunami:
                array = tsunami;
                break;
            case CarModel.Vice:
                array = vice;
                break;
        }

        // Models without a case here return an empty string.
        if (array == null)
            return string.Empty;

        return GetRandomNotUsed(array).text;
    }

    /// <summary>
    /// carRecords must be non-empty; the queue is shared across models, and once it holds as many
    /// names as there are records, repeats are accepted. With five records and three remembered
    /// names, it rerolls until a name outside the queue comes up.
    /// </summary>
    public TextAsset GetRandomNotUsed(TextAsset[] carRecords)
    {
        TextAsset randomRec;
        do
        {
            randomRec = carRecords.GetRandom();
        }
        while (lastUsedNames.Contains(randomRec.name) && carRecords.Length > lastUsedNames.Count);

        lastUsedNames.Enqueue(randomRec.name);
        if (lastUsedNames.Count > 3)
            lastUsedNames.Dequeue();

        return randomRec;
    }
}
