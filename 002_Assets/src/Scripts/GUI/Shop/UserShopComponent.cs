/*
 * Player shop menu: the index menu shows at start, and choosing any entry hides it. Only entry 1
 * then opens and initializes the register menu, while entries 0 and 2 just close the index menu.
 */
using UnityEngine;
using Client;
using UI;

public class UserShopComponent : StackUI
{
    [SerializeField]
    private GameObject m_indexMenu;

    [SerializeField]
    private GameObject m_registerMenu;

    protected override void OnAwake()
    {
        base.OnAwake();

        // The register menu stays hidden until it is chosen from the index menu.
        m_indexMenu.SetActive(true);
        m_registerMenu.SetActive(false);
    }

    public void Initialize()
    {
        m_indexMenu.GetComponentInChildren<TextListComponent>()
            .CreateByDefault((index) =>
            {
                m_indexMenu.SetActive(false);
                switch (index)
                {
                    case 0:
                    case 2:
                        break;

                    case 1:
                        m_registerMenu.SetActive(true);
                        m_registerMenu.GetComponent<RegisterUserShopComponent>().Initialize();

                        break;
                }
            });
    }
}
