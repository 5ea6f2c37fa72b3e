using UnityEngine;

/// <summary>
/// Hands out the meshes of the scene's object to the colour and mesh scripts.
/// </summary>
public class clsGlobalsMeshes : MonoBehaviour
{
    [SerializeField]
    private Mesh[] mshCubes;
    [SerializeField]
    private Mesh[] mshCars;
    [SerializeField]
    private Mesh[] mshPickUps;
    [SerializeField]
    private Mesh[] mshTruckCabs;
    [SerializeField]
    private Mesh[] mshTruckTrailers;
    [SerializeField]
    private Mesh[] mshShells;
    [SerializeField]
    private Mesh[] mshShellDetails;
    private static Mesh[] mshCube, mshCar, mshPickUp, mshTruckCab, mshTruckTrailer, mshShell, mshShellDetail;

    private void Awake()
    {
        mshCube = mshCubes;
        mshCar = mshCars;
        mshPickUp = mshPickUps;
        mshTruckCab = mshTruckCabs;
        mshTruckTrailer = mshTruckTrailers;
        mshShell = mshShells;
        mshShellDetail = mshShellDetails;
    }//Awake()


    public static Mesh getCubeMesh() { return getRandomMesh(mshCube); }
    public static Mesh getCarMesh() { return getRandomMesh(mshCar); }
    public static Mesh getPickUpMesh() { return getRandomMesh(mshPickUp); }
    public static Mesh getTruckCabMesh() { return getRandomMesh(mshTruckCab); }
    public static Mesh getTruckTrailerMesh() { return getRandomMesh(mshTruckTrailer); }

    public static int getRandomShellIndex()
    {
        return Random.Range(0, mshShell.Length);
    }//getRandomShellIndex()


    public static void getMeshShells(ref int intIndex, ref MeshFilter mfShell, ref MeshFilter mfDetail)
    {
        mfShell.mesh = mshShell[intIndex];
        mfDetail.mesh = mshShellDetail[intIndex];
    }//getMeshShells()


    private static Mesh getRandomMesh(Mesh[] mshList)
    {
        return mshList[Random.Range(0, mshList.Length)];
    }//getRandomMesh()
}//CLASS
