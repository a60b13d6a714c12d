/*
 * Shows a guide marker that hovers beside the player and points at a destination chosen for the
 * current tutorial step and map. Start reads the guide step from the first archive entry and the
 * map id, both taken from UiManager._Instance.playerdata. It then picks a fixed x/z point from a
 * nested table of steps and maps. The object destroys itself at once when the step is not listed,
 * when the map has a removal branch, or when no point was assigned. After that, every LateUpdate
 * places the marker 1.5 units from the player toward the point, turns it to face the point, and
 * removes it once it comes within a set distance, which depends on the step.
 */
using UnityEngine;

public class PlayerJT : MonoBehaviour
{
    /// <summary>
    /// Offset added after the flat 1.5-unit step toward the target, so the marker sits 0.2 units
    /// above the player's position instead of at the player's own height.
    /// </summary>
    Vector3 vector3 = new Vector3(0, 0.2f, 0);
    /// <summary>
    /// Destination in world space, with y fixed at the marker's own height when Start ran. It stays
    /// at its default of Vector3.zero when no branch assigns it. Start relies on that default as
    /// its "no destination" signal. That works because every assigned point in the table has a
    /// nonzero x, so an assigned target can never equal Vector3.zero.
    /// </summary>
    Vector3 target;
    /// <summary>
    /// Guide step cached once in Start. LateUpdate reads it again on every frame to choose how
    /// close the marker must get before it is removed.
    /// </summary>
    int guide;
    /// <summary>
    /// Picks the target with one two-level lookup: first the step in guide, then the map in MapId.
    /// Within a step the map chain is an if/else-if, so at most one map branch runs. Maps missing
    /// from a step's chain, and the empty 307 and 311 branches, fall through with target
    /// unassigned. The zero check at the end then removes the marker. Destroy calls inside the
    /// chain do not end the method, because Unity defers object destruction until after the current
    /// update loop. Execution therefore carries on to the final check.
    /// </summary>
    void Start()
    {
        // Only the first element of AcctonArchive is read, so the list must hold at least one
        // entry before this object starts; an empty list throws here. The value is read once and
        // kept in guide, so later changes to the archive do not move an existing marker.
        guide = UiManager._Instance.playerdata.AcctonArchive[0].GuideId;
        // The chain of step branches below shares one common layout for most maps: 301 at (11,
        // 11), 302 at (39, 58), 303 at (33, 6), 304 at (54, 10), 305 at (10, 54) and 310 at (12,
        // 38), given as x, z. Maps 201 and 200 use (48, 31) and (31, 21). Map 100 differs in
        // almost every step. The per-step comments below list only where a step departs from this
        // layout. For steps 5 and 52, only map 100 departs, with (34, 39).
        if (guide == 5 || guide == 52)
        {
            // Every target keeps the marker's current y instead of a fixed height. LateUpdate
            // flattens its direction vector using target.y, so this value only affects LookAt and
            // the final distance checks, not where the marker is placed.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(34, transform.position.y, 39);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }
        }
        else if (guide == 23)
        {
            // Step 23 follows the common layout for every map except 100, which uses (9, 46). This
            // is the same point that steps 24, 25, 26, 27, 48 and 88 use for map 100.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(9, transform.position.y, 46);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }
        }
        else if (guide == 6 || guide == 16 || guide == 41||guide==62)
        {
            // Steps 6, 16, 41 and 62 share one table. The marker is removed on map 301 and sent to
            // (53, 53) on map 100. All other maps follow the common layout. Because map 301 is
            // matched first, these steps never place a marker there at all.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                // Destroy only queues the removal, so Start keeps running. target is still zero at
                // this point, so the closing check calls Destroy a second time on the same object.
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39f, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33f, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54f, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10f, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(53f, transform.position.y, 53f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21f);
            }
        }
        else if (guide == 9)
        {
            // Step 9 moves map 301 to (39, 6), removes the marker on map 302, and uses (53, 53) on
            // map 100. All other maps keep the common layout.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(39f, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                // On map 302 this step gets no marker; target stays zero, so the closing check
                // queues the same destruction again.
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54f, transform.position.y, 10f);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(53f, transform.position.y, 53f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31f, transform.position.y, 21f);
            }//9
        }
        else if (guide == 13)
        {
            // Step 13 also uses (39, 6) on map 301 and (53, 53) on map 100. Unlike step 9, it
            // keeps a marker on map 302 and points it at (25, 11) instead of removing it.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(39f, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(25f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54f, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(53f, transform.position.y, 53f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31f, transform.position.y, 21f);
            }//13
        }
        else if (guide == 20 || guide == 45|| guide == 76)
        {
            // Steps 20, 45 and 76 follow the common layout on every map except 100, where the
            // marker is removed. Steps 29 and 39 below produce exactly the same result for every
            // map.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39f, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33f, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10f);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10f, transform.position.y, 54f);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                // Map 100 is the only map where these steps remove the marker outright. Maps that
                // are absent from this chain, such as 306 and 308, are also removed, but through
                // the zero-target check.
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31f, transform.position.y, 21f);
            }//20
        }
        else if (guide == 34)
        {
            // Step 34 keeps the common layout for the 30x maps but uses its own points elsewhere:
            // (16, 32) on map 100, (39, 21) on map 201 and (8.5, 19) on map 200.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                // Fractional coordinates are allowed because Vector3 holds floats; the int
                // literals elsewhere convert to float without loss.
                target = new Vector3(8.5f, transform.position.y, 19);
            }//34
        }
        else if (guide == 35)
        {
            // Step 35 uses (16, 32) on map 100 like step 34, but (48, 25) on map 201 and (21, 37)
            // on map 200.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54f, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 25f);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(21, transform.position.y, 37);
            }//35
        }
        else if (guide == 29 || guide == 39)
        {
            // Steps 29 and 39 match steps 20, 45 and 76 entry for entry: the common layout, with
            // the marker removed on map 100.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//29
        }
        else if (guide == 36)
        {
            // Step 36 matches step 34 on maps 100 and 201, with (16, 32) and (39, 21). On map 200
            // it uses (9, 22) instead of (8.5, 19).
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39f, transform.position.y, 21f);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(9, transform.position.y, 22f);
            }//36
        }
        else if (guide == 53)
        {
            // Step 53 uses (39, 6) on map 301 and (54, 10) on map 302, which is the same point as
            // map 304. It lists map 308 and removes the marker there. It uses (53, 53) on map 100
            // and (39, 21) on map 201.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(39f, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                // Map 308 appears in this chain only to be removed. Leaving it out would have the
                // same effect through the zero check, because target would stay unassigned.
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(53f, transform.position.y, 53f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//53
        }
        else if (guide == 24 || guide == 48)
        {
            // Steps 24 and 48 add map 308 with (54, 10), use (9, 46) on map 100 and (21, 37) on
            // map 200, and remove the marker on map 201.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                // Map 308 reuses the same x/z as map 304. This list and steps 25, 26, 27 and 88
                // all do the same.
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(9f, transform.position.y, 46f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                // Here map 201 is the removal case, while the same map gets a marker in every
                // other step table.
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(21, transform.position.y, 37);
            }//24
        }
        else if (guide == 25)
        {
            // Step 25 matches steps 24 and 48 except on map 201. There it points at (44, 34.3)
            // instead of removing the marker.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(9f, transform.position.y, 46f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(44, transform.position.y, 34.3f);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(21, transform.position.y, 37);
            }//25
        }
        else if (guide == 26 || guide == 88)
        {
            // Steps 26 and 88 match step 25 except on map 201, which uses (39, 21). For step 26,
            // LateUpdate also removes the marker once it is within 3 units of this point, instead
            // of 0.5.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(9f, transform.position.y, 46f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(21, transform.position.y, 37);
            }//26
        }
        else if (guide == 27)
        {
            // Step 27 matches steps 26 and 88 on every map except 200, which uses (25.5, 15).
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(9f, transform.position.y, 46f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(25.5f, transform.position.y, 15f);
            }//27
        }
        else if (guide == 50)
        {
            // Step 50 does not list map 308, so the marker is removed there through the zero
            // check. It uses (16, 32) on map 100, (39, 21) on map 201 and (21, 15) on map 200.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(21f, transform.position.y, 15f);
            }//50
        }
        else if (guide == 51 || guide == 89)
        {
            // Steps 51 and 89 match step 50 except on map 200, which uses (28.5, 17). Steps 58 and
            // 67 through 75 below use the same point for map 200.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39f, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//51
        }
        else if (guide == 58)
        {
            // Step 58 removes the marker on map 302 and adds map 308 at (8, 30). On maps 100, 201
            // and 200 it uses the same points as steps 51 and 89.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11f, transform.position.y, 11f);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                // (8, 30) is the map-308 point shared by steps 58, 67, 70, 71, 72, 73 and 75.
                target = new Vector3(8, transform.position.y, 30);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//58
        }
        else if (guide == 67||guide==73)
        {
            // Steps 67 and 73 move map 301 to (33, 58) and remove the marker on map 303. Otherwise
            // they match step 58, except that map 302 keeps its marker. For step 73, LateUpdate
            // also removes the marker within 2 units of the point.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(33, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(8, transform.position.y, 30);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//67
        }
        else if (guide == 71)
        {
            // Step 71 keeps (33, 58) on map 301, sends map 303 to (10, 53) and removes the marker
            // on map 304. The remaining maps follow steps 67 and 73.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(33, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58f);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(10, transform.position.y, 53);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(8, transform.position.y, 30);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//71
        }
        else if (guide == 72)
        {
            // Step 72 matches step 71 except on map 304, which points at (24, 40) instead of
            // removing the marker.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(33, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(10, transform.position.y, 53);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(24, transform.position.y, 40);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(8, transform.position.y, 30);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//72
        }
        else if (guide == 70)
        {
            // Step 70 uses (33, 58) on map 301 and (26.5, 47) on map 303. Map 304 returns to the
            // common (54, 10).
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(33, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(26.5f, transform.position.y, 47f);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54f, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(8, transform.position.y, 30);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//70
        }
        else if (guide == 75)
        {
            // Step 75 matches step 70 except on map 303, which uses (30, 23).
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(33, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(30f, transform.position.y, 23f);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54f, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 308)
            {
                target = new Vector3(8, transform.position.y, 30);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(16f, transform.position.y, 32);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(39, transform.position.y, 21);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(28.5f, transform.position.y, 17f);
            }//75
        }
        else if (guide == 110)
        {
            // Step 110 follows the common layout except on map 301, which uses (40, 45), and map
            // 100, which uses (53, 53). It does not list map 308.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(40, transform.position.y, 45);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(53f, transform.position.y, 53f);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//110
        }
        else if (guide == 127 || guide == 136)
        {
            // Steps 127 and 136 follow the common layout on every map except 100, which uses (49,
            // 12). Steps 138, 188 and 191 use the same point for map 100.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(12, transform.position.y, 38);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(49, transform.position.y, 12);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//127
        }
        else if (guide == 138)
        {
            // Step 138 matches steps 127 and 136 except on map 310, which moves from (12, 38) to
            // (55, 27).
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(39, transform.position.y, 58);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(10, transform.position.y, 54);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(55f, transform.position.y, 27f);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(49, transform.position.y, 12);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//138
        }
        else if (guide == 188)
        {
            // Step 188 sends map 302 to (54, 10), removes the marker on map 305, and keeps (55,
            // 27) on map 310. It is one of only two steps that list map 306, and one of only two
            // that give map 307 a point.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                Destroy(gameObject);
            }
            else if (UiManager._Instance.playerdata.MapId == 306)
            {
                // Map 306 is matched only in steps 188 and 191. For every other step, a marker on
                // map 306 ends with an unassigned target and is removed.
                target = new Vector3(7, transform.position.y, 33);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
                target = new Vector3(8, transform.position.y, 44);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(55f, transform.position.y, 27f);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(49, transform.position.y, 12);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//188
        }
        else if (guide == 191)
        {
            // Step 191 matches step 188 on every map except 305. There it points at (56, 31)
            // instead of removing the marker.
            if (UiManager._Instance.playerdata.MapId == 301)
            {
                target = new Vector3(11, transform.position.y, 11);
            }
            else if (UiManager._Instance.playerdata.MapId == 302)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 303)
            {
                target = new Vector3(33, transform.position.y, 6);
            }
            else if (UiManager._Instance.playerdata.MapId == 304)
            {
                target = new Vector3(54, transform.position.y, 10);
            }
            else if (UiManager._Instance.playerdata.MapId == 305)
            {
                target = new Vector3(56, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 306)
            {
                target = new Vector3(7, transform.position.y, 33);
            }
            else if (UiManager._Instance.playerdata.MapId == 307)
            {
                target = new Vector3(8, transform.position.y, 44);
            }
            else if (UiManager._Instance.playerdata.MapId == 310)
            {
                target = new Vector3(55f, transform.position.y, 27f);
            }
            else if (UiManager._Instance.playerdata.MapId == 311)
            {
            }
            else if (UiManager._Instance.playerdata.MapId == 100)
            {
                target = new Vector3(49, transform.position.y, 12);
            }
            else if (UiManager._Instance.playerdata.MapId == 201)
            {
                target = new Vector3(48, transform.position.y, 31);
            }
            else if (UiManager._Instance.playerdata.MapId == 200)
            {
                target = new Vector3(31, transform.position.y, 21);
            }//191
        }
        else
        {
            // Any step not named in the chain above ends here. The marker is queued for removal,
            // and target stays zero, so the closing check queues it again.
            Destroy(gameObject);
        }
        // A map with no destination for this step leaves the target unassigned, so no arrow is needed.
        if (target == Vector3.zero)
        {
            // Because assigned points all have a nonzero x, this check only fires for the empty
            // 307 and 311 branches, for unlisted maps and for the removal cases above. Map 311
            // assigns nothing in any step table, so on that map the marker is always removed here.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Runs after every Update in the frame. Movement the player makes in Update is therefore
    /// already included in the position read here, and the marker does not lag a frame behind. It
    /// depends on UiManager._Instance.player staying assigned for the marker's whole lifetime.
    /// </summary>
    private void LateUpdate()
    {
        // Subtracts the player's x and z but the target's own y, so the vertical part of the
        // difference is always zero. The marker therefore orbits on a flat circle around the
        // player, whatever the target's height. For example, player (0, 0, 0) and target (3, 0.2,
        // 4) give (3, 0, 4).
        Vector3 Targetvctor = target - new Vector3(UiManager._Instance.player.transform.position.x, target.y, UiManager._Instance.player.transform.position.z);
        // Fixes the orbit radius at 1.5 whatever the distance. Continuing the example, (3, 0, 4)
        // has length 5 and becomes (0.9, 0, 1.2). When the player stands exactly on the target's
        // x/z, normalized returns a zero vector and the marker sits directly above the player.
        Targetvctor = Targetvctor.normalized * 1.5f;
        // Adds the player position, the flat offset and the 0.2 lift. In the example this puts the
        // marker at (0.9, 0.2, 1.2), which is 1.5 units out toward the target and 0.2 up.
        transform.position = UiManager._Instance.player.transform.position + Targetvctor + vector3;
        // Turns the marker's forward axis toward the target. The target's y is the marker's
        // starting height, so if the player's height changes the marker tilts up or down slightly
        // as well as turning.
        transform.LookAt(target);
        // Measured from the marker's new position, not from the player, and in full 3D, so a
        // height gap between marker and target adds to the distance. In the example the distance
        // is the square root of 2.1² + 3.6² (the 0.2 heights cancel), about 4.17, so the marker
        // stays. Because the marker leads the player by 1.5 units, it can reach this radius before
        // the player does.
        if (Vector3.Distance(transform.position, target) < 0.5f)
        {
            // The return skips the step-specific checks; the object is already queued for removal.
            Destroy(gameObject);
            return;
        }
        // For guide values 8 and 26 the removal radius widens to 3 units, measured from the
        // marker. The return then skips the check for other steps. In the example above, 4.17 is
        // still outside 3, so the marker is kept.
        if ((guide == 8 || guide == 26))
        {
            if (Vector3.Distance(transform.position, target) < 3f)
            {
                Destroy(gameObject);
            }
            return;
        }
        // Guide values 73 and 141 use a 2-unit radius instead. All other steps keep only the
        // 0.5-unit check above, so their marker stays until it nearly touches the target point.
        if ((guide == 73 || guide == 141))
        {
            if (Vector3.Distance(transform.position, target) < 2f)
            {
                Destroy(gameObject);
            }
            return;
        }
        
    }
}
