#!/usr/bin/env bash
# Local mail servers for tests, CI and the services' README: installs (apt-get) and starts them.
# Idempotent; run as root. Quick when both are already running. `stop` ends them.
#
#   host        127.0.0.1 or localhost (both are in the certificate); same host for SMTP and IMAP
#   user        mailtest        password  mailtest-pw   (test credentials, SMTP and IMAP alike)
#   address     mailtest@localhost
#   SMTP        python3-aiosmtpd, ports 587 and 2525: plain with STARTTLS offered, AUTH PLAIN/LOGIN
#               required before MAIL (also without TLS); every mail is delivered, whatever the recipient
#   IMAP        dovecot, port 993 TLS (SslOnConnect), port 143 STARTTLS; passwd-file auth
#   TLS         certificate for DNS:localhost, IP:127.0.0.1, issued by a local CA that is added to the
#               system trust store (/usr/local/share/ca-certificates/mail-servers-ca.crt)
#   folders     /var/lib/mail-servers/
#     smtp/received/*.eml       mails received over SMTP, one file each (raw message; the envelope is
#                               prepended as X-Envelope-From / X-Envelope-To headers)
#     imap/mailtest/Maildir/    the IMAP mailbox: INBOX (new/, cur/), Sent (special-use \Sent) in .Sent/;
#                               Drafts and Trash are made on first use
#     tls/ca.crt                the local CA
#     crl/ca.crl                its revocation list, served on http://127.0.0.1:2580/ca.crl by the SMTP
#                               process (.NET fetches it to check the certificate)
#     smtp.log, dovecot.log     server logs
#   put a mail into the IMAP inbox: IMAP APPEND as the user (e.g. MailKit, imaplib), or
#     doveadm -c /var/lib/mail-servers/dovecot.conf save -u mailtest < mail.eml
#     (-m Sent for another folder), or write the file into imap/mailtest/Maildir/new/
#   read the SMTP mails: the .eml files in smtp/received/ (delete them to start afresh)
set -euo pipefail

D=/var/lib/mail-servers
USER_NAME=mailtest USER_PASS=mailtest-pw
CONF=$D/dovecot.conf

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
pidof_file() { [ -s "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null && cat "$1"; }

stop_servers() {
  if [ -f "$CONF" ]; then doveadm -c "$CONF" stop 2>/dev/null || true; fi
  if pid=$(pidof_file $D/smtp.pid); then kill "$pid"; fi
  for _ in $(seq 50); do listening 993 || listening 2525 || return 0; sleep 0.2; done
}
exec 9> /run/mail-servers.lock; flock 9   # one run at a time (tests may start it in parallel)
if [ "${1:-}" = stop ]; then stop_servers; exit 0; fi

if listening 587 && listening 2525 && listening 993 && listening 143 && listening 2580 && [ -f $D/smtp.pid ]; then
  echo "mail servers running: SMTP 127.0.0.1:587,2525 CRL :2580 IMAP 127.0.0.1:993 (TLS),143; user $USER_NAME / $USER_PASS; $D"
  exit 0
fi

if ! dpkg -s python3-aiosmtpd dovecot-imapd openssl ca-certificates >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq --no-install-recommends python3-aiosmtpd dovecot-imapd openssl ca-certificates >/dev/null
fi

mkdir -p $D/tls $D/crl $D/smtp/received $D/imap /run/mail-servers
chmod 700 $D/tls

# Local CA, server certificate and the CA's (empty) revocation list, made once. The certificate
# names the list's URL: .NET checks revocation and refuses a certificate whose list it can't get.
# The CA's name is new each time, so a list that .NET cached for an earlier CA is not taken.
if [ ! -s $D/crl/ca.crl ]; then
  stop_servers
  (
    cd $D/tls
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=mail-servers local CA $(date +%s)" \
      -addext basicConstraints=critical,CA:TRUE -addext keyUsage=critical,keyCertSign,cRLSign \
      -keyout ca.key -out ca.crt 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout server.key -out server.csr 2>/dev/null
    printf '%s\n' basicConstraints=CA:FALSE keyUsage=critical,digitalSignature,keyEncipherment \
      extendedKeyUsage=serverAuth subjectAltName=DNS:localhost,IP:127.0.0.1 \
      crlDistributionPoints=URI:http://127.0.0.1:2580/ca.crl > server.ext
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 3650 \
      -extfile server.ext -out server.crt 2>/dev/null
    : > index.txt; echo 01 > crlnumber
    printf '[ca]\ndefault_ca=l\n[l]\ndatabase=index.txt\ncrlnumber=crlnumber\ndefault_md=sha256\n' > ca.cnf
    openssl ca -gencrl -config ca.cnf -keyfile ca.key -cert ca.crt -crldays 3650 2>/dev/null \
      | openssl crl -outform DER -out $D/crl/ca.crl
    rm -f server.csr server.ext
  )
fi
chmod 644 $D/tls/ca.crt
if ! cmp -s $D/tls/ca.crt /usr/local/share/ca-certificates/mail-servers-ca.crt; then
  cp $D/tls/ca.crt /usr/local/share/ca-certificates/mail-servers-ca.crt
  update-ca-certificates >/dev/null 2>&1
fi

# IMAP: dovecot with its own configuration, apart from the package's.
echo "$USER_NAME:{PLAIN}$USER_PASS::::::" > $D/dovecot.passwd
chown root:dovecot $D/dovecot.passwd; chmod 640 $D/dovecot.passwd
mkdir -p $D/imap/$USER_NAME/Maildir; chown -R mail:mail $D/imap
cat > "$CONF" <<EOF
protocols = imap
listen = 127.0.0.1
base_dir = /run/mail-servers/dovecot
state_dir = $D/dovecot-state
log_path = $D/dovecot.log
ssl = required
ssl_cert = <$D/tls/server.crt
ssl_key = <$D/tls/server.key
auth_mechanisms = plain login
passdb {
  driver = passwd-file
  args = scheme=PLAIN $D/dovecot.passwd
}
userdb {
  driver = passwd-file
  args = $D/dovecot.passwd
  default_fields = uid=mail gid=mail home=$D/imap/%u
}
first_valid_uid = 8
first_valid_gid = 8
mail_location = maildir:~/Maildir
namespace inbox {
  inbox = yes
  separator = /
  mailbox Sent {
    special_use = \Sent
    auto = subscribe
  }
  mailbox Drafts {
    special_use = \Drafts
    auto = subscribe
  }
  mailbox Trash {
    special_use = \Trash
    auto = subscribe
  }
}
service imap-login {
  inet_listener imap {
    port = 143
  }
  inet_listener imaps {
    port = 993
    ssl = yes
  }
}
EOF
mkdir -p $D/dovecot-state
if ! listening 993; then
  doveadm -c "$CONF" stop 2>/dev/null || true
  dovecot -c "$CONF" 9>&-
fi
# Sent exists on disk (Maildir/.Sent) from the start, not only after the first login.
doveadm -c "$CONF" mailbox create -u $USER_NAME -s Sent 2>/dev/null || true

# SMTP: aiosmtpd, saving each mail as an .eml file.
cat > $D/smtp_server.py <<EOF
import functools, http.server, logging, os, ssl, signal, threading, time, uuid, warnings
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword

OUT = "$D/smtp/received"
warnings.simplefilter("ignore")
logging.basicConfig(level=logging.ERROR)
signal.pthread_sigmask(signal.SIG_BLOCK, {signal.SIGTERM, signal.SIGINT})

class Handler:
    async def handle_DATA(self, server, session, envelope):
        head = "X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (envelope.mail_from, ", ".join(envelope.rcpt_tos))
        name = "%d-%s.eml" % (time.time_ns(), uuid.uuid4().hex[:8])
        tmp = os.path.join(OUT, "." + name)
        with open(tmp, "wb") as f:
            f.write(head.encode() + envelope.content)
        os.replace(tmp, os.path.join(OUT, name))
        return "250 OK"

def authenticate(server, session, envelope, mechanism, data):
    ok = isinstance(data, LoginPassword) and data.login == b"$USER_NAME" and data.password == b"$USER_PASS"
    return AuthResult(success=ok, handled=False)  # a failure not handled here: aiosmtpd answers 535

tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.load_cert_chain("$D/tls/server.crt", "$D/tls/server.key")
servers = [Controller(Handler(), hostname="127.0.0.1", port=p, server_hostname="localhost",
                      authenticator=authenticate, auth_required=True, auth_require_tls=False,
                      tls_context=tls) for p in (587, 2525)]
for s in servers:
    s.start()
crl = http.server.ThreadingHTTPServer(("127.0.0.1", 2580), functools.partial(
    http.server.SimpleHTTPRequestHandler, directory="$D/crl"))
threading.Thread(target=crl.serve_forever, daemon=True).start()
signal.sigwait({signal.SIGTERM, signal.SIGINT})
for s in servers:
    s.stop()
EOF
if ! pidof_file $D/smtp.pid >/dev/null || ! listening 2525 || ! listening 2580; then
  if pid=$(pidof_file $D/smtp.pid); then kill "$pid"; sleep 0.5; fi
  setsid /usr/bin/python3 $D/smtp_server.py >> $D/smtp.log 2>&1 < /dev/null 9>&- &
  echo $! > $D/smtp.pid
fi

for _ in $(seq 50); do
  listening 587 && listening 2525 && listening 993 && listening 143 && listening 2580 && break
  sleep 0.2
done
for p in 587 2525 993 143 2580; do listening $p || { echo "mail servers: port $p not listening (see $D/*.log)" >&2; exit 1; }; done
echo "mail servers started: SMTP 127.0.0.1:587,2525 CRL :2580 IMAP 127.0.0.1:993 (TLS),143; user $USER_NAME / $USER_PASS; $D"
