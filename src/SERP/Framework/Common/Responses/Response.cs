namespace SERP.Framework.Common.Responses
{
public class Response
{
public int Code { get; set; } = 200;

public string Message { get; set; } = "Success";
}
}
