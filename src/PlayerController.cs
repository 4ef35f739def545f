/*
 * Moves a player ball with physics forces and scores it when it touches a pickup. Start gives
 * every object tagged Pick Up a random colour and position, and FixedUpdate pushes the ball using
 * input axes named with prefix. On contact, the pickup is hidden and scored from its mesh name
 * plus the player's current colour, and the score is sent to checker. Only after that does the
 * player take on the pickup's mesh, scale and colour.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public GameObject playerPrefab;

    public GameObject gameFinishObj;

    public string prefix = "";

    public float jumpForce = 5f ;

    public float speed = 0;

    public GameObject [] pickups;

    public bool isOnGround = true;

    private Rigidbody rb;

    public Check checker;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        Randomize();
    }
    void FixedUpdate(){
        // The prefix selects separate input axes for each player; a prefix of P2 reads
        // P2Horizontal and P2Vertical.
        Vector3 movement = new Vector3(Input.GetAxis(prefix + "Horizontal"),0.0f,Input.GetAxis(prefix + "Vertical"));
        rb.AddForce(movement*speed);
    }

    public void resetGame()
    {
        SceneManager.LoadScene(0);
    }

    private void Randomize()
    {
        pickups = GameObject.FindGameObjectsWithTag("Pick Up");

        foreach (var pick in pickups)
        {
            Color32 color;
            // This is the integer overload, so the upper bound is excluded and only 0, 1 or 2 come
            // back.
            int randomIndex = Random.Range(0,3);
           
            if(randomIndex==0)
            {
                color = Color.red;
            }
            else if(randomIndex==1)
            {
                color = Color.green;
            }
            else
            {
                color = Color.blue;
            }
            
            pick.transform.GetComponent<MeshRenderer>().material.color = color;

            // The integer ranges give whole-number coordinates from -9 to 8 on both horizontal
            // axes.
            Vector3 positionPick = new Vector3(Random.Range(-9, 9), 0.5f, Random.Range(-9, 9));
            pick.transform.localPosition = positionPick;
        }
    }

    private void ChangeMesh(Mesh otherMesh, Vector3 otherScale,Color32 otherColor)
    {
        int countPoint = 0;

        if (otherMesh.name.Contains("Cube"))
        {
            countPoint = 1;
        }
        else if (otherMesh.name.Contains("Sphere"))
        {
            countPoint = 2;
        }
        else if (otherMesh.name.Contains("Cylinder"))
        {
            countPoint = 3;
        }
        else if (otherMesh.name.Contains("Capsule"))
        {
            countPoint = 4;
        }

        // Scoring runs before the mesh and colour change, so it reads the colour left by the
        // previously collected pickup.
        AddPoint(countPoint);

        gameObject.GetComponent<MeshFilter>().mesh = otherMesh;

        gameObject.transform.localScale = otherScale;

        gameObject.GetComponent<MeshRenderer>().material.color = otherColor;   
    }

    private void AddPoint(int scoreMesh){
        Color currentColor = transform.GetComponent<MeshRenderer>().material.color;

        // Any colour other than exact red or green, including the starting material colour, adds
        // 3. A red player taking a sphere scores 2 + 1 = 3.
        if(currentColor == Color.red)
        {
            scoreMesh += 1;
        }
        else if (currentColor == Color.green)
        {  
            scoreMesh += 2;
        }
        else     
        {
            scoreMesh += 3;
        }
        checker.AddPoint(this,scoreMesh);
        transform.GetComponent<MeshRenderer>().material.color = currentColor;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Pick Up"))
        {
            other.gameObject.SetActive(false);
            Color32 otherColor = other.gameObject.GetComponent<MeshRenderer>().material.color;
            Mesh otherMesh = other.GetComponent<MeshFilter>().mesh;
            Vector3 otherScale = other.transform.localScale;
            ChangeMesh(otherMesh,otherScale,otherColor);
        }
    }
}
