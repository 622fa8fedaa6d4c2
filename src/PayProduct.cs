/// <summary>
/// 인앱 상품 ID와 상품 종류를 지정하여 인앱서버에 요청하기 위해 사용하는 클래스입니다.
/// </summary>
public class PayProduct
{
    /// <summary>
    /// 상품 ID
    /// 게임서버에서 인앱조회, 결과요청을 위한 인앱서버 조회 SDK호출까지의 전 과정에서 필요합니다.
    ///  - 인앱서버 조회를 위해 신규 상품이 생성되면 SDK에 반영되는 시간이 걸리므로 주의해야합니다.
    /// </summary>
    public string id;

    /// <summary>
    /// 상품 요약 정보
    ///  - 참조 데이터로 SDK 에서 서비스하는 상품에는 상영 상품명을 넣습니다. EX) "다이아몬드 1200개 x 1개"
    /// </summary>
    public string info;

    /// <summary>
    /// NPA SDK 내부 파라메터
    ///  - 반드시 빈값("") 로 설정해야 합니다.
    /// </summary>
    public string option;

    #region public methods

    /// <summary>
    /// PayProduct() 생성자 입니다.
    /// </summary>
    public PayProduct()
    {
        // Starts every field as an empty string rather than null, so callers can pass them on
        // without null checks.
        Clear();
    }

    /// <summary>
    /// PayProduct() 생성자 입니다.
    /// </summary>
    /// <param name="id">상품 ID</param>
    /// <param name="info">상품 요약 정보</param>
    public PayProduct(string id, string info = "", string option = "")
    {
        // Only id is required; info and option default to empty strings when omitted.
        this.id = id;
        this.info = info;
        this.option = option;
    }

    /// <summary>
    /// PayProduct 클래스의 파라메터들을 초기화합니다.
    /// </summary>
    public void Clear()
    {
        // Used by the parameterless constructor; also resets a reused instance to the same empty
        // state.
        id = string.Empty;
        info = string.Empty;
        option = string.Empty;
    }

    #endregion
}
