<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Pinfo.aspx.cs" Inherits="Pinfo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head><meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1, user-scalable=no" />
<meta name="renderer" content="webkit" /><meta http-equiv="Cache-Control" content="no-siteapp" />
<title>网关标准协议介绍</title>
    <!--[if lt IE 9]>
    <meta http-equiv="refresh" content="0;ie.html" />
    <![endif]-->
    <link rel="shortcut icon" href="favicon.ico" />
    <link href="css/bootstrap.min14ed.css?v=3.3.6" rel="stylesheet" />
    <link href="css/font-awesome.min93e3.css?v=4.4.0" rel="stylesheet" />
    <link href="css/plugins/iCheck/custom.css" rel="stylesheet" />
    <link href="css/animate.min.css" rel="stylesheet" />
    <link href="css/style.min862f.css?v=4.1.0" rel="stylesheet" />
    <link href="css/plugins/sweetalert/sweetalert.css" rel="stylesheet" />
    <link href="css/plugins/datapicker/datepicker3.css" rel="stylesheet" />
    <link href="css/jquery.numberedtextarea.css" rel="stylesheet" />
    <script src="js/loading.js" type="text/javascript"></script>
    <script src="js/jquery.min.js?v=2.1.4"></script>
    <script src="js/json.js"></script>
    <script src="js/bootstrap.min.js?v=3.3.6"></script>
    <script src="js/content.min.js?v=1.0.0"></script>
    <script src="js/plugins/iCheck/icheck.min.js"></script>
    <script src="js/plugins/sweetalert/sweetalert.min.js"></script>
    <script src="js/plugins/datapicker/bootstrap-datepicker.js"></script>
    <script type="text/javascript" src="/js/jquery-loading.js"></script>
    <script type="text/javascript" src="/js/jquery-form.js"></script>
    <script type="text/javascript" src="/js/jquery.numberedtextarea.js"></script>
    <script type="text/javascript" src="/js/lannedor-pager.js"></script>
    <script src="js/lannedor-pagination.js?r=11" type="text/javascript"></script>
    <style>
        body { font-size: 12px; color: #111111; }
        .mask { position: absolute; top: 0px; filter: alpha(opacity=60); background-color: #777; z-index: 1002; left: 0px; opacity: 0.5; -moz-opacity: 0.5; text-align: center; display: none; }
        .mask span { height: 70%; display: inline-block; vertical-align: middle; }
        .mask span img { vertical-align: middle; }
    </style>
    
    
    <style type="text/css">
        p.MsoNormal { margin-bottom: .0001pt; text-align: justify; text-justify: inter-ideograph; font-family: 'Times New Roman'; font-size: 10.5000pt; margin-left: 0pt; margin-right: 0pt; margin-top: 0pt; }
    </style>
</head>
<body class="white-bg">
 
    <div class="wrapper wrapper-content table-responsive">
        
    <div class="ibox">
      
      
        <h3>
            产品功能与特点
        </h3>
        <div class="ibox-content">
            <div class="list-group">
                <a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        高效</h3>
                    <p class="list-group-item-text">
                        高效率单CMPP接入点峰值1000条/秒的流量。</p>
                </a><a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        黑名单</h3>
                    <p class="list-group-item-text">
                        超大黑白名单支持系统可支撑上亿黑名单过滤，支持黑名单号段屏蔽，如果客户提交信息中，目的号码在黑名单内，该信息将被拒绝；支持客户白名单功能，如果客户提交信息中，目的号码在白名单内，该信息优先级将被调整到最高；</p>
                </a><a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        接入点</h3>
                    <p class="list-group-item-text">
                        支持CMPP2.0协议、SOAP57协议、HTTP协议（SMS57）接入。支持多接入点负载均衡
                    </p>
                </a><a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        通道</h3>
                    <p class="list-group-item-text">
                        多通道支持系统可以对外连接多种网关，支持CMPP,SMGP,SGIP,SMPP等多种标准协议。支持通道组并联、通道备份 。</p>
                </a><a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        内容审查</h3>
                    <p class="list-group-item-text">
                        多策略内容关键字检查系统可对下发内容进行关键字检查，含有关键字的信息将被拒绝。系统可对不同客户帐号设置不同的关键字策略。支持内容免审报备
                    </p>
                </a><a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        签名</h3>
                    <p class="list-group-item-text">
                        签名控制支持客户签名报备，支持一客一签一扩展码校验
                    </p>
                </a><a class="list-group-item" href="#">
                    <h3 class="list-group-item-heading">
                        内容导流</h3>
                    <p class="list-group-item-text">
                        内容导流客户在同一个账号提交内容的情况下，可以根据客户下发的不同内容（签名），将短信通过不同的通道下发</p>
                </a>
            </div>
        </div>
    </div>

        <div id="mask" class="mask">
          
            <img src="img/spinning-circles.svg" alt="载入中..." /></div>
    </div>
</body>
</html>
