using UnityEngine;
using B = global::Build;

/// <summary>
/// Builds the `Test` scene (dotnet run --project host -- Test): the scripts that nothing in the game
/// uses. A tap fires Test's fan of five bullets, which TestMovement moves; TestArray prints 1 2 3,
/// TestMonster prints its renderer count every frame (on stderr), ClassB registers with ClassA.
/// </summary>
public static class TestScene
{
    public static void Build()
    {
        // TestMovement scales its time by the game speed, which only GamePlay sets; run at 1 here.
        StaticLOLDefends.gameSpeed = 1;

        Camera camera = B.Obj<Camera>("Camera", null, 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Test/Bullet");
        B.Obj<Test>("Test").bulletPrefabs = bullet;

        B.Obj<TestArray>("TestArray", null, -4f, 3f);

        TestMonster monster = B.Obj<TestMonster>("TestMonster", null, 4f, 3f);
        B.Sprite("Body", monster.gameObject, "Images/Test/MonsterBody");
        B.Sprite("Head", monster.gameObject, "Images/Test/MonsterHead", 0, 0.5f);

        ClassA a = B.Obj<ClassA>("ClassA", null, -4f, -3f);
        B.Obj<ClassB>("ClassB", null, 4f, -3f).A = a;
    }
}
