using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One map prefab per level ("Prefabs/Maps/Map" + level, created by GamePlayController), with the
/// children MapController looks for: "path&lt;N&gt;" with their points in walking order, obstacle
/// marks ("Tree&lt;N&gt;", "Cotco", "Lua", "Boom", "tower", "Gieng1", "Gieng2", "random"; each child
/// is a mark at the top-left corner of the plots the obstacle covers), "blocked" (Teemo, Finish,
/// the heart), hidden heroes (an object named after a hero beside an obstacle, which TreeController
/// turns into that hero when the obstacle falls) and the land plots of group "land". Cells are 0.64
/// wide: cell (c, r) has its centre at (0.32 + 0.64c, -0.32 - 0.64r); the field is 15 x 10 cells.
/// </summary>
static class Maps
{
    public const int Count = 3;
    const int Columns = 15, Rows = 10;

    class Def
    {
        public int[][] Paths;                       // turn points (c, r, c, r, ...) of each path, in walking order
        public (string group, int c, int r)[] Marks;
        public (int c, int r) Teemo, Finish, Heart;
        public (string name, int c, int r)[] Hidden; // the hero appears on plot (c, r)
    }

    static readonly Def[] Defs =
    {
        // Map 0: the tutorial map. Its plot (2, 6) is the one the hand points at; the tree beside it
        // at (1, 6) sits at local (0.96, -4.16) and hides a hero.
        new Def
        {
            Paths = new[] { new[] { 14, 2, 4, 2, 4, 8, 0, 8 } },
            Marks = new[] { ("Tree1", 1, 6), ("Tree2", 7, 5), ("Tree6", 10, 4), ("Cotco", 12, 7), ("Lua", 6, 9) },
            Teemo = (0, 6), Finish = (0, 8), Heart = (1, 9),
            Hidden = new[] { ("Lulu", 1, 6) },
        },
        // Map 1: two paths meeting on row 5, a map tower between them.
        new Def
        {
            Paths = new[] { new[] { 14, 1, 9, 1, 9, 5, 0, 5 }, new[] { 14, 8, 6, 8, 6, 5, 0, 5 } },
            Marks = new[] { ("tower", 4, 6), ("Gieng1", 11, 3), ("Gieng2", 2, 1), ("Boom", 12, 6), ("Tree3", 7, 2), ("Tree4", 2, 8), ("Tree5", 12, 0) },
            Teemo = (0, 3), Finish = (0, 5), Heart = (1, 6),
            Hidden = new (string, int, int)[0],
        },
        // Map 2: two paths from the left meeting at column 10, a random mob, a hero under Tree7.
        new Def
        {
            Paths = new[] { new[] { 0, 1, 10, 1, 10, 6, 14, 6 }, new[] { 0, 8, 10, 8, 10, 6, 14, 6 } },
            Marks = new[] { ("random", 4, 3), ("Tree7", 7, 4), ("Tree8", 1, 4), ("Cotco", 12, 2), ("Lua", 12, 9), ("Tree2", 3, 9) },
            Teemo = (14, 4), Finish = (14, 6), Heart = (13, 7),
            Hidden = new[] { ("Annie", 7, 4) },
        },
    };

    static bool built;

    public static void Ensure()
    {
        if (built)
        {
            return;
        }
        built = true;
        for (int i = 0; i < Count; i++)
        {
            Engine.AddResource("Prefabs/Maps/Map" + i, Make("Map" + i, Defs[i]));
        }
    }

    static float X(double x) { return (float)x; }

    /// <summary>Centre of cell (c, r), exact to the float the scripts compare with (e.g. 9.28f).</summary>
    static Vector2 Centre(int c, int r) { return new Vector2(X(0.32 + 0.64 * c), X(-0.32 - 0.64 * r)); }

    static Vector2 Corner(int c, int r) { return new Vector2(X(0.64 * c), X(-0.64 * r)); }

    static GameObject Make(string name, Def def)
    {
        GameObject map = Engine.Prefab(name);
        map.AddComponent<MapController>();

        // Cells that take no plot: the paths, Teemo (one wide, two high) and the finish.
        var noPlot = new HashSet<(int, int)> { def.Teemo, (def.Teemo.c, def.Teemo.r + 1), def.Finish };
        foreach (int[] p in def.Paths)
        {
            for (int i = 2; i < p.Length; i += 2)
            {
                for (int c = System.Math.Min(p[i - 2], p[i]); c <= System.Math.Max(p[i - 2], p[i]); c++)
                {
                    for (int r = System.Math.Min(p[i - 1], p[i + 1]); r <= System.Math.Max(p[i - 1], p[i + 1]); r++)
                    {
                        noPlot.Add((c, r));
                    }
                }
            }
        }

        GameObject land = Build.Obj("land", map);
        for (int r = 0; r < Rows; r++)
        {
            for (int c = 0; c < Columns; c++)
            {
                if (noPlot.Contains((c, r)))
                {
                    continue;
                }
                Vector2 at = Centre(c, r);
                GameObject plot = Build.Sprite("Land_" + c + "_" + r, land, null, at.x, at.y).gameObject;
                plot.AddComponent<BoxCollider2D>().size = new Vector2(0.64f, 0.64f);
                plot.AddComponent<SelectLandBuyTower>();
            }
        }

        var groups = new Dictionary<string, GameObject>();
        foreach (var mark in def.Marks)
        {
            if (!groups.TryGetValue(mark.group, out GameObject group))
            {
                group = groups[mark.group] = Build.Obj(mark.group, map);
            }
            Vector2 at = Corner(mark.c, mark.r);
            Build.Obj("Mark" + group.transform.childCount, group, at.x, at.y);
        }

        for (int n = 0; n < def.Paths.Length; n++)
        {
            GameObject path = Build.Obj("path" + n, map);
            int[] p = def.Paths[n];
            for (int i = 0; i < p.Length; i += 2)
            {
                Vector2 at = Centre(p[i], p[i + 1]);
                Build.Obj((i / 2).ToString(), path, at.x, at.y);
            }
        }

        GameObject blocked = Build.Obj("blocked", map);
        Vector2 teemo = Corner(def.Teemo.c, def.Teemo.r), finish = Corner(def.Finish.c, def.Finish.r), heart = Corner(def.Heart.c, def.Heart.r);
        Build.Obj("Teemo", blocked, teemo.x, teemo.y);
        Build.Obj("Finish", blocked, finish.x, finish.y);
        Build.Obj("traitim", blocked, heart.x, heart.y);

        // TreeController makes the hero at the mark + (0.32, -0.32), so the mark sits half a cell
        // left of the plot's centre; then the hero stands 0.32 below the centre, as if built there.
        foreach (var hidden in def.Hidden)
        {
            Vector2 at = Centre(hidden.c, hidden.r);
            GameObject go = Build.Obj(hidden.name, map, at.x - 0.32f, at.y);
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
        }
        return map;
    }
}
