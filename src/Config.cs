/*
 * A configuration row holding a Model_Name string, a Type, two area floats and ColliderId,
 * StructureId, AttributeId, ButtonId and ActionId. It also has a bool Response, a MakeGroup and a
 * Grid.
 */
using Newtonsoft.Json;
public class Config
{
    public int id;
    public string Model_Name;
    public int Type;
    public float AreaX;
    public float AreaY;
    public int ColliderId;
    public int StructureId;
    public int AttributeId;
    public int ButtonId;
    public int Category;
    public int ActionId;
    public bool Response;
    public int MakeGroup;
    public int Grid;


}
