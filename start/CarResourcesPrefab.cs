// The host that plays the engine's part: it builds what the scene files would. This file: the "Cars/Prefabs/CarResourceManager" prefab.
using UnityEngine;

namespace Start
{
    /// <summary>
    /// The prefab CarResourceManager.Create loads from Resources: a pack for each car model, with a
    /// placeholder car and blank skins, the base body and wheel materials, blank cubemaps and the
    /// skidmarks prefab. No art: blank placeholders. defaultCarShader stays unset, so that Init
    /// finds its fallback.
    /// </summary>
    internal static class CarResourcesPrefab
    {
        /// <summary>As many skins as car select offers.</summary>
        private const int SkinCount = 4;

        public static GameObject Make()
        {
            GameObject root = Build.Obj("CarResourceManager", null);
            CarResourceManager manager = root.AddComponent<CarResourceManager>();
            manager.blaze = Pack(CarModel.Blaze);
            manager.bullet = Pack(CarModel.Bullet);
            manager.r18 = Pack(CarModel.R18);
            manager.sunstorm = Pack(CarModel.Sunstorm);
            manager.tsunami = Pack(CarModel.Tsunami);
            manager.vice = Pack(CarModel.Vice);
            manager.barrierXt = Pack(CarModel.BarrierXT);
            manager.zentri303 = Pack(CarModel.Zentri303);
            manager.sentinel505 = Pack(CarModel.Sentinel505);
            manager.dragonfly = Pack(CarModel.Dragonfly);
            manager.baseBodyMat = Build.Mat("CarBodyMat");
            manager.baseWheelMat = Build.Mat("CarWheelMat");
            manager.monzaCubemap = new Cubemap { name = "MonzaCubemap" };
            manager.canyonCubemap = new Cubemap { name = "CanyonCubemap" };
            manager.basicSkidmarks = Host.Prefab(() => Build.Obj("Skidmarks", null).AddComponent<Skidmarks>().gameObject);
            return root;
        }

        private static CarResourcePack Pack(CarModel model)
        {
            CarResourcePack pack = new CarResourcePack();
            pack.drivablePrefab = Host.Prefab(() => Car(model));
            pack.skins = new Texture2D[SkinCount];
            for (int s = 0; s < SkinCount; s++)
            {
                pack.skins[s] = Build.Tex(model + "_skin" + s);
            }
            return pack;
        }

        /// <summary>
        /// A placeholder car: the car's scripts, a body and a wheel. The four models that keep their
        /// own wheel material have one.
        /// </summary>
        private static GameObject Car(CarModel model)
        {
            GameObject car = Build.Obj(model.ToString(), null);
            car.AddComponent<Car>().type = model;
            car.AddComponent<CarController>();
            car.AddComponent<CarDynamics>();
            Build.Look(Build.Obj("Body", car.transform), null);
            bool ownWheels = model == CarModel.Zentri303 || model == CarModel.Sentinel505 || model == CarModel.Dragonfly
                || model == CarModel.BarrierXT;
            Build.Look(Build.Obj("Wheel", car.transform), ownWheels ? Build.Mat(model + "WheelMat") : null);
            return car;
        }
    }
}
