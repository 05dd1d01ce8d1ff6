using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*Script responsavel por definir a mecânica de movimento do jogador. Ela altera a velocidade vertical geando o impulso constante
do personagem, trata as teclas setas direta e esquerda para o movimentos horizontal e efetua a mecânica do dash levando em
conta o valor de dash, que é alterado enquanto uma tecla está sendo pressionada*/
public class playerMovement : MonoBehaviour {
    /// <summary>
    /// Vertical speed comes from an automatic bounce, a rising dash held on "Jump", and horizontal
    /// input.
    /// </summary>
    private float velocidade = 10.0f;
    private float horizontal;
    private float puloMax = 25f;
    private bool olhandoDireita;

    public float dash = 10.0f;
    public float maxDash = 10.0f;
    public Slider slide;

    /// <summary>
    /// Seconds spent without dashing; dash only refills after this reaches dashTimeToRegen.
    /// </summary>
    private float dashRegenTime = 0.0f;
    
    // tempo para recuperar em segundos
    private const float dashDecreasePerFrame = 10;
    /// <summary>
    /// These rates are scaled by deltaTime, so they are units per second: a full dash of 10 drains
    /// in 1 s and refills from empty in about 1.4 s after a 3 s wait.
    /// </summary>
    private const float dashIncreasePerFrame = 7;
    private const float dashTimeToRegen = 3; 

    [SerializeField] private Rigidbody2D rg; 
    [SerializeField] private Transform groundCheck;
    [SerializeField] private LayerMask groundLayer;


    // Start is called before the first frame update
    void Start() {
        StartCoroutine(pular(.30f));
    }

    // Update is called once per frame
    void Update() {
        bool isDashing = Input.GetButton("Jump");

        // The slider keeps easing toward zero while dash is empty.
        if (this.dash == 0) {
            this.slide.value = Mathf.Lerp(this.slide.value, this.dash, 5 * Time.deltaTime);
        }
        else if (this.dash == dashDecreasePerFrame) {
            this.slide.gameObject.SetActive(false);
        }

        if (isDashing && this.dash > 0) {
            this.slide.gameObject.SetActive(true);
            this.slide.value = Mathf.Lerp(this.slide.value, this.dash, 5 * Time.deltaTime);
            this.dash = Mathf.Clamp(this.dash - dashDecreasePerFrame * Time.deltaTime, 0, this.maxDash);
            // Any dashing restarts the regeneration wait.
            this.dashRegenTime = 0;
            // Vertical speed is held at 15 every frame while dashing.
            this.rg.velocity = new Vector2(this.rg.velocity.x, 15);
        }
        else if (this.dash < this.maxDash && !isDashing) {
            if (this.dashRegenTime >= dashTimeToRegen) {
                this.dash = Mathf.Clamp(this.dash + dashIncreasePerFrame * Time.deltaTime, 0, this.maxDash);
            }
            else {
                this.dashRegenTime += Time.deltaTime;
            }

            this.slide.value = Mathf.Lerp(this.slide.value, this.dash, 5 * Time.deltaTime);
        }

        // Read here and applied in FixedUpdate so physics gets the latest input.
        this.horizontal = Input.GetAxisRaw("Horizontal");

        flip();
    }

    // pular e manter velocidade
    IEnumerator pular (float jumpingTime) {
        // Every 0.3 s of scaled time, a grounded player is thrown up at 25, so the bouncing stops
        // while time scale is 0.
        while (true) {
            yield return new WaitForSeconds(jumpingTime);
            
            if (noChao()) {
                this.rg.velocity = new Vector2(this.rg.velocity.x, this.puloMax);
            }
        }
    }

    // Checa se está no chão ou no ar
    private bool noChao() {
        // True when any collider on groundLayer lies within 0.2 units of groundCheck.
        return Physics2D.OverlapCircle(groundCheck.position, 0.2f, groundLayer);
    }

    // FixedUpdate is useful for physics movement
    private void FixedUpdate() {
        // Only horizontal speed is set here; vertical speed from jumps and dash is kept.
        rg.velocity = new Vector2(this.horizontal * this.velocidade, rg.velocity.y);
    }

    // Virar o boneco para a direita ou esquerda
    private void flip() {
        // Input of 0 never flips. olhandoDireita starts false, so the first right press flips the
        // sprite.
        if (this.olhandoDireita && this.horizontal < 0f || !olhandoDireita && this.horizontal > 0f) {
            this.olhandoDireita = !this.olhandoDireita;
            Vector3 localScale = this.transform.localScale;
            // como pode ser -1 ou 1, para o personagem tem esse resultado ao multiplica-lo por -1
            localScale.x *= -1f;
            this.transform.localScale = localScale;
        }
    }
}
