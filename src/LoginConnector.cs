using UnityEngine;

/// <summary>
/// Connector of the login window; the window needs no scene references.
/// </summary>
public class LoginConnector : MonoBehaviour
{
}
