/*
 * Builds race cars from per-model resource packs. SpawnCar picks a pack by model, instantiates its
 * drivable prefab and gives it its own copies of the body and wheel materials, textured with the
 * chosen skin. It then adds skidmarks, a shadow projector and AI components depending on hardware,
 * platform and whether the car is the player's. Create loads the manager prefab and runs Init,
 * which supplies a fallback shader.
 */
using UnityEngine;

[System.Serializable]
public class CarResourcePack
{
    public Object drivablePrefab;
    public Object ghostPrefab;
    public Texture2D[] skins;
}

public class CarResourceManager : MonoBehaviour
{
    public CarResourcePack blaze;
    public CarResourcePack bullet;
    public CarResourcePack r18;
    public CarResourcePack sunstorm;
    public CarResourcePack tsunami;
    public CarResourcePack vice;
    public CarResourcePack barrierXt;
    public CarResourcePack zentri303;
    public CarResourcePack sentinel505;
    public CarResourcePack dragonfly;

    public Shader defaultCarShader;

    public Cubemap monzaCubemap;
    public Cubemap canyonCubemap;

    public GameObject basicSkidmarks;

    public Material baseBodyMat;
    public Material baseWheelMat;

    public static CarResourceManager Create(Transform parent)
    {
        // Spawns the manager prefab under parent at a zero local offset, then runs Init before
        // handing it out.
        var obj = CreationHelper.SpawnLocal<CarResourceManager>("Cars/Prefabs/CarResourceManager", parent, default(Vector3));
        obj.Init();
        return obj;
    }

    public void Init()
    {
        if (defaultCarShader == null)
            defaultCarShader = Shader.Find("Mobile/Diffuse");
    }

    /// <summary>
    /// carInfo.skin indexes the pack's skins array, so it must lie within that array for the model.
    /// </summary>
    public Car SpawnCar(int carID, CarInfo carInfo, bool playerCar)
    {
        var pack = GetResourcePackForModel(carInfo.model);
        var prefab = pack.drivablePrefab;
        Car car = ((GameObject)Instantiate(prefab)).GetComponent<Car>();
        car.Init(carID, carInfo.name);

        //set it up
        Material bodyMat = (Material)Instantiate(baseBodyMat);
        bodyMat.mainTexture = pack.skins[carInfo.skin];
        
        // Only the Canyon track swaps the "_Cube" texture; on other tracks the base material's
        // cubemap stays.
        if (Global.raceData.trackInfo.track == TrackInfo.Track.Canyon)
        {
            bodyMat.SetTexture("_Cube", canyonCubemap);
        }
        
        Material wheelMat = (Material)Instantiate(baseWheelMat);
        // For Zentri303, Sentinel505, Dragonfly and BarrierXT the wheel copy is left untextured,
        // and below, their non-body renderers keep the prefab materials.
        if (carInfo.model != CarModel.Zentri303 && carInfo.model != CarModel.Sentinel505 && carInfo.model != CarModel.Dragonfly && carInfo.model != CarModel.BarrierXT)
            wheelMat.mainTexture = pack.skins[carInfo.skin];

        Renderer[] renderers = car.GetComponentsInChildren<MeshRenderer>();
        foreach (var r in renderers)
        {
            // Renderers whose name contains "Body" get the body material; all the rest are treated
            // as wheels.
            if (r.name.Contains("Body"))
                r.material = bodyMat;
            else if (carInfo.model != CarModel.Zentri303 && carInfo.model != CarModel.Sentinel505 && carInfo.model != CarModel.Dragonfly && carInfo.model != CarModel.BarrierXT)
                r.material = wheelMat;
        }

        CarDynamics dyn = car.GetComponent<CarDynamics>();

        // Skidmarks are added only when the car has CarDynamics without skidmarks yet and the
        // device passes the hardware check.
        if (dyn && !dyn.skidmarks && Device.IsHardwareDecent())
            dyn.skidmarks = CreationHelper.SpawnLocal<Skidmarks>(basicSkidmarks, null, Vector3.zero);

        // Player car only, and not on Android; R18 gets a size of 1.35, every other model 1.1.
        if (playerCar && Application.platform != RuntimePlatform.Android)
            CarShadowProjector.CreateFor(car.transform, car.type == CarModel.R18 ? 1.35f : 1.1f);

        //set up the AI, if not playercar
        if (!playerCar)
        {
            // AICar is added before aiCarScr is read, so the lookup finds the new component.
            car.gameObject.AddComponent<AICar>();
            car.gameObject.AddComponent<AISpeedLimitsSelector>();
            car.gameObject.GetComponent<CarController>().aiCar = true;
            car.gameObject.GetComponent<CarController>().aiCarScr = car.gameObject.GetComponent<AICar>();
        }
        else
        {
            car.gameObject.GetComponent<CarController>().aiCar = false;
        }

        return car;
    }

    CarResourcePack GetResourcePackForModel(CarModel model)
    {
        switch (model)
        {
            case CarModel.Blaze:
                return blaze;
            case CarModel.Bullet:
                return bullet;
            case CarModel.R18:
                return r18;
            case CarModel.Sunstorm:
                return sunstorm;
            case CarModel.Tsunami:
                return tsunami;
            case CarModel.Vice:
                return vice;
            case CarModel.BarrierXT:
                return barrierXt;
            case CarModel.Zentri303:
                return zentri303;
            case CarModel.Sentinel505:
                return sentinel505;
            case CarModel.Dragonfly:
                return dragonfly;
            default:
                // Unlisted models fall back to the Bullet pack.
                return bullet;
        }
    }
}
